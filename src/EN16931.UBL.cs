/*
 * These classes form an XmlSerializer object model for a UBL invoice. InvoiceType is the root,
 * aggregate classes nest through properties, and each leaf value is an empty subclass of one of
 * eight abstract value types. Every property carries [XmlElement] with the cac or cbc namespace,
 * so the element's name comes from the property name and its namespace from the attribute. A null
 * property or null array writes no element, so a caller fills in only the parts an invoice needs.
 * An array property writes one sibling element per item, with no wrapper element around them.
 */
using System;
using System.Xml.Serialization;
using static EN16931.UBL.UblNamespace;

// The UBL 2.1 Invoice classes that CreateInvoiceXML uses, with only the members it sets. Members
// are declared in UBL schema order, since XmlSerializer writes them in declaration order.
namespace EN16931.UBL
{
    /// <summary>
    /// The using static at the top lets the attributes below write Invoice, Cac and Cbc without
    /// qualification.
    /// </summary>
    static class UblNamespace
    {
        /// <summary>
        /// Only XmlRoot uses this namespace, so it applies to the root element alone. Every child
        /// element names cac or cbc itself.
        /// </summary>
        public const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    }

    // Basic values (cbc), one base class per value kind.
    public abstract class IdentifierType { [XmlText] public string Value { get; set; } [XmlAttribute] public string schemeID { get; set; } }
    /// <summary>
    /// [XmlText] makes Value the element's text content, so a null Value gives an empty element,
    /// not a missing one.
    /// </summary>
    public abstract class TextType { [XmlText] public string Value { get; set; } }
    public abstract class CodeType { [XmlText] public string Value { get; set; } }
    /// <summary>
    /// The decimal is written in invariant culture with a '.' separator, and its scale carries
    /// through: 16m writes "16", while 16.00m writes "16.00". A null currencyID writes no
    /// attribute.
    /// </summary>
    public abstract class AmountType { [XmlText] public decimal Value { get; set; } [XmlAttribute] public string currencyID { get; set; } }
    /// <summary>
    /// unitCode follows the same rule as currencyID: when it is null, no attribute is written.
    /// </summary>
    public abstract class QuantityType { [XmlText] public decimal Value { get; set; } [XmlAttribute] public string unitCode { get; set; } }
    public abstract class NumericType { [XmlText] public decimal Value { get; set; } }
    /// <summary>
    /// DataType "date" writes only the yyyy-MM-dd part of the DateTime and drops the time of day.
    /// </summary>
    public abstract class DateType { [XmlText(DataType = "date")] public DateTime Value { get; set; } }
    /// <summary>
    /// The bool is written as the literal "true" or "false".
    /// </summary>
    public abstract class IndicatorType { [XmlText] public bool Value { get; set; } }

    /// <summary>
    /// Each property below is declared with its exact subclass, so XmlSerializer writes no xsi:type
    /// attribute. The subclasses are siblings, so the compiler rejects assigning one kind of
    /// identifier to another's property.
    /// </summary>
    public class IDType : IdentifierType { }
    public class CompanyIDType : IdentifierType { }
    public class EndpointIDType : IdentifierType { }
    public class ProfileIDType : IdentifierType { }
    public class CustomizationIDType : IdentifierType { }
    public class PaymentIDType : IdentifierType { }

    public class NoteType : TextType { }
    /// <summary>
    /// This one text type serves party names, country names, account names and item names.
    /// </summary>
    public class NameType1 : TextType { }
    public class CityNameType : TextType { }
    public class StreetNameType : TextType { }
    public class PostalZoneType : TextType { }
    public class RegistrationNameType : TextType { }
    public class CompanyLegalFormType : TextType { }
    public class InstructionNoteType : TextType { }
    public class AllowanceChargeReasonType : TextType { }
    public class TaxExemptionReasonType : TextType { }

    public class DocumentCurrencyCodeType : CodeType { }
    public class InvoiceTypeCodeType : CodeType { }
    public class DescriptionCodeType : CodeType { }
    public class IdentificationCodeType : CodeType { }
    public class PaymentMeansCodeType : CodeType { }
    public class TaxTypeCodeType : CodeType { }
    public class TaxExemptionReasonCodeType : CodeType { }

    /// <summary>
    /// Only AllowanceChargeType.Amount uses this type.
    /// </summary>
    public class AmountType2 : AmountType { }
    public class AllowanceTotalAmountType : AmountType { }
    public class BaseAmountType : AmountType { }
    public class LineExtensionAmountType : AmountType { }
    public class PayableAmountType : AmountType { }
    public class PerUnitAmountType : AmountType { }
    public class PrepaidAmountType : AmountType { }
    public class PriceAmountType : AmountType { }
    public class TaxAmountType : AmountType { }
    public class TaxExclusiveAmountType : AmountType { }
    public class TaxInclusiveAmountType : AmountType { }
    public class TaxableAmountType : AmountType { }

    public class BaseQuantityType : QuantityType { }
    public class InvoicedQuantityType : QuantityType { }

    public class LineCountNumericType : NumericType { }
    public class MultiplierFactorNumericType : NumericType { }
    /// <summary>
    /// Percent holds a plain number, so 25 means twenty-five percent, and no currency or unit
    /// attribute is attached.
    /// </summary>
    public class PercentType1 : NumericType { }

    public class IssueDateType : DateType { }
    public class DueDateType : DateType { }
    public class StartDateType : DateType { }
    public class EndDateType : DateType { }

    public class ChargeIndicatorType : IndicatorType { }

    // Aggregates (cac).
    [XmlRoot("Invoice", Namespace = Invoice)]
    public class InvoiceType
    {
        /// <summary>
        /// The signing step prepends UBLExtensions as the root's first child, so the first element
        /// written from this class ends up second.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public CustomizationIDType CustomizationID { get; set; }
        [XmlElement(Namespace = Cbc)] public ProfileIDType ProfileID { get; set; }
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        [XmlElement(Namespace = Cbc)] public IssueDateType IssueDate { get; set; }
        [XmlElement(Namespace = Cbc)] public DueDateType DueDate { get; set; }
        [XmlElement(Namespace = Cbc)] public InvoiceTypeCodeType InvoiceTypeCode { get; set; }
        /// <summary>
        /// Each array item becomes its own cbc:Note element, in array order.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public NoteType[] Note { get; set; }
        [XmlElement(Namespace = Cbc)] public DocumentCurrencyCodeType DocumentCurrencyCode { get; set; }
        /// <summary>
        /// Nothing here derives this value from InvoiceLine. The caller must set it to match the
        /// number of lines, for example 2 for two lines.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public LineCountNumericType LineCountNumeric { get; set; }
        [XmlElement(Namespace = Cac)] public PeriodType[] InvoicePeriod { get; set; }
        [XmlElement(Namespace = Cac)] public BillingReferenceType[] BillingReference { get; set; }
        [XmlElement(Namespace = Cac)] public SupplierPartyType AccountingSupplierParty { get; set; }
        [XmlElement(Namespace = Cac)] public CustomerPartyType AccountingCustomerParty { get; set; }
        [XmlElement(Namespace = Cac)] public PaymentMeansType[] PaymentMeans { get; set; }
        [XmlElement(Namespace = Cac)] public PaymentTermsType[] PaymentTerms { get; set; }
        /// <summary>
        /// The type allows several TaxTotal blocks. Each holds one total TaxAmount plus one
        /// subtotal per tax category.
        /// </summary>
        [XmlElement(Namespace = Cac)] public TaxTotalType[] TaxTotal { get; set; }
        /// <summary>
        /// The document-level totals go here, while each line carries its own LineExtensionAmount.
        /// </summary>
        [XmlElement(Namespace = Cac)] public MonetaryTotalType LegalMonetaryTotal { get; set; }
        [XmlElement(Namespace = Cac)] public InvoiceLineType[] InvoiceLine { get; set; }
    }

    /// <summary>
    /// SupplierPartyType and CustomerPartyType have the same shape but stay separate types. Each
    /// wraps one Party element under its own element name.
    /// </summary>
    public class SupplierPartyType
    {
        [XmlElement(Namespace = Cac)] public PartyType Party { get; set; }
    }

    public class CustomerPartyType
    {
        [XmlElement(Namespace = Cac)] public PartyType Party { get; set; }
    }

    public class PartyType
    {
        /// <summary>
        /// EndpointID inherits schemeID, which writes the identifier scheme as an attribute.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public EndpointIDType EndpointID { get; set; }
        [XmlElement(Namespace = Cac)] public PartyIdentificationType[] PartyIdentification { get; set; }
        [XmlElement(Namespace = Cac)] public PartyNameType[] PartyName { get; set; }
        [XmlElement(Namespace = Cac)] public AddressType PostalAddress { get; set; }
        /// <summary>
        /// A party may have several tax scheme registrations, each pairing a CompanyID with a
        /// TaxScheme.
        /// </summary>
        [XmlElement(Namespace = Cac)] public PartyTaxSchemeType[] PartyTaxScheme { get; set; }
        [XmlElement(Namespace = Cac)] public PartyLegalEntityType[] PartyLegalEntity { get; set; }
    }

    public class PartyIdentificationType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
    }

    public class PartyNameType
    {
        [XmlElement(Namespace = Cbc)] public NameType1 Name { get; set; }
    }

    public class AddressType
    {
        [XmlElement(Namespace = Cbc)] public StreetNameType StreetName { get; set; }
        [XmlElement(Namespace = Cbc)] public CityNameType CityName { get; set; }
        [XmlElement(Namespace = Cbc)] public PostalZoneType PostalZone { get; set; }
        [XmlElement(Namespace = Cac)] public CountryType Country { get; set; }
    }

    public class CountryType
    {
        [XmlElement(Namespace = Cbc)] public IdentificationCodeType IdentificationCode { get; set; }
        [XmlElement(Namespace = Cbc)] public NameType1 Name { get; set; }
    }

    public class PartyTaxSchemeType
    {
        [XmlElement(Namespace = Cbc)] public CompanyIDType CompanyID { get; set; }
        [XmlElement(Namespace = Cac)] public TaxSchemeType TaxScheme { get; set; }
    }

    public class PartyLegalEntityType
    {
        [XmlElement(Namespace = Cbc)] public RegistrationNameType RegistrationName { get; set; }
        [XmlElement(Namespace = Cbc)] public CompanyIDType CompanyID { get; set; }
        [XmlElement(Namespace = Cbc)] public CompanyLegalFormType CompanyLegalForm { get; set; }
    }

    /// <summary>
    /// TaxSchemeType serves both a party's tax registration and a tax category. Its ID holds a
    /// scheme code such as the FRE value the tests expect.
    /// </summary>
    public class TaxSchemeType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        [XmlElement(Namespace = Cbc)] public TaxTypeCodeType TaxTypeCode { get; set; }
    }

    public class PeriodType
    {
        [XmlElement(Namespace = Cbc)] public StartDateType StartDate { get; set; }
        [XmlElement(Namespace = Cbc)] public EndDateType EndDate { get; set; }
        /// <summary>
        /// DescriptionCode is an array, so a period may carry several codes or none.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public DescriptionCodeType[] DescriptionCode { get; set; }
    }

    public class BillingReferenceType
    {
        [XmlElement(Namespace = Cac)] public DocumentReferenceType InvoiceDocumentReference { get; set; }
    }

    public class DocumentReferenceType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        [XmlElement(Namespace = Cbc)] public IssueDateType IssueDate { get; set; }
    }

    public class PaymentMeansType
    {
        [XmlElement(Namespace = Cbc)] public PaymentMeansCodeType PaymentMeansCode { get; set; }
        [XmlElement(Namespace = Cbc)] public InstructionNoteType[] InstructionNote { get; set; }
        /// <summary>
        /// Each PaymentID item becomes a separate element. The tests expect exactly one on the
        /// credit-transfer invoice.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public PaymentIDType[] PaymentID { get; set; }
        [XmlElement(Namespace = Cac)] public FinancialAccountType PayeeFinancialAccount { get; set; }
    }

    public class FinancialAccountType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        [XmlElement(Namespace = Cbc)] public NameType1 Name { get; set; }
        [XmlElement(Namespace = Cac)] public BranchType FinancialInstitutionBranch { get; set; }
    }

    public class BranchType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
    }

    public class PaymentTermsType
    {
        [XmlElement(Namespace = Cbc)] public NoteType[] Note { get; set; }
    }

    /// <summary>
    /// Nothing here checks that the subtotal TaxAmounts add up to TaxAmount. The caller must keep
    /// them consistent.
    /// </summary>
    public class TaxTotalType
    {
        [XmlElement(Namespace = Cbc)] public TaxAmountType TaxAmount { get; set; }
        [XmlElement(Namespace = Cac)] public TaxSubtotalType[] TaxSubtotal { get; set; }
    }

    public class TaxSubtotalType
    {
        [XmlElement(Namespace = Cbc)] public TaxableAmountType TaxableAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public TaxAmountType TaxAmount { get; set; }
        [XmlElement(Namespace = Cac)] public TaxCategoryType TaxCategory { get; set; }
    }

    /// <summary>
    /// TaxCategoryType serves both TaxSubtotal.TaxCategory and an item's ClassifiedTaxCategory, so
    /// the same category code appears in both places.
    /// </summary>
    public class TaxCategoryType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        [XmlElement(Namespace = Cbc)] public PercentType1 Percent { get; set; }
        /// <summary>
        /// PerUnitAmount is declared before TaxExemptionReasonCode, matching the element order the
        /// schema expects.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public PerUnitAmountType PerUnitAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public TaxExemptionReasonCodeType TaxExemptionReasonCode { get; set; }
        /// <summary>
        /// An exempt or reverse-charge category carries its reason text here. A standard-rate
        /// category leaves this null.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public TaxExemptionReasonType[] TaxExemptionReason { get; set; }
        [XmlElement(Namespace = Cac)] public TaxSchemeType TaxScheme { get; set; }
    }

    /// <summary>
    /// The six amounts are declared in schema order and none is computed. With 64 taxable and 16
    /// tax, the caller sets TaxInclusiveAmount and PayableAmount to 80.
    /// </summary>
    public class MonetaryTotalType
    {
        [XmlElement(Namespace = Cbc)] public LineExtensionAmountType LineExtensionAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public TaxExclusiveAmountType TaxExclusiveAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public TaxInclusiveAmountType TaxInclusiveAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public AllowanceTotalAmountType AllowanceTotalAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public PrepaidAmountType PrepaidAmount { get; set; }
        [XmlElement(Namespace = Cbc)] public PayableAmountType PayableAmount { get; set; }
    }

    public class InvoiceLineType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        [XmlElement(Namespace = Cbc)] public InvoicedQuantityType InvoicedQuantity { get; set; }
        [XmlElement(Namespace = Cbc)] public LineExtensionAmountType LineExtensionAmount { get; set; }
        /// <summary>
        /// A line's AllowanceCharge sits before Item, while a price's AllowanceCharge sits inside
        /// Price. Both use the same type.
        /// </summary>
        [XmlElement(Namespace = Cac)] public AllowanceChargeType[] AllowanceCharge { get; set; }
        [XmlElement(Namespace = Cac)] public ItemType Item { get; set; }
        [XmlElement(Namespace = Cac)] public PriceType Price { get; set; }
    }

    public class AllowanceChargeType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
        /// <summary>
        /// In UBL, true marks a charge and false marks an allowance.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public ChargeIndicatorType ChargeIndicator { get; set; }
        [XmlElement(Namespace = Cbc)] public AllowanceChargeReasonType[] AllowanceChargeReason { get; set; }
        /// <summary>
        /// UBL expects Amount to equal BaseAmount times MultiplierFactorNumeric, for example 100 ×
        /// 0.1 = 10. This class stores all three and computes none of them.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public MultiplierFactorNumericType MultiplierFactorNumeric { get; set; }
        [XmlElement(Namespace = Cbc)] public AmountType2 Amount { get; set; }
        [XmlElement(Namespace = Cbc)] public BaseAmountType BaseAmount { get; set; }
    }

    public class ItemType
    {
        [XmlElement(Namespace = Cbc)] public NameType1 Name { get; set; }
        [XmlElement(Namespace = Cac)] public ItemIdentificationType SellersItemIdentification { get; set; }
        [XmlElement(Namespace = Cac)] public TaxCategoryType[] ClassifiedTaxCategory { get; set; }
    }

    public class ItemIdentificationType
    {
        [XmlElement(Namespace = Cbc)] public IDType ID { get; set; }
    }

    public class PriceType
    {
        [XmlElement(Namespace = Cbc)] public PriceAmountType PriceAmount { get; set; }
        /// <summary>
        /// PriceAmount applies per BaseQuantity. A price of 10 for a base quantity of 2 means 5 per
        /// unit.
        /// </summary>
        [XmlElement(Namespace = Cbc)] public BaseQuantityType BaseQuantity { get; set; }
        [XmlElement(Namespace = Cac)] public AllowanceChargeType[] AllowanceCharge { get; set; }
    }

    public class LineReferenceType
    {
    }
}
