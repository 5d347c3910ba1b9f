using EN16931.UBL;
using hr.fina.eracun.signature;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace eRacun.XML
{
    /// <summary>
    /// Builds four sample UBL 2.1 invoices and signs each with the client certificate given to the
    /// constructor. Every method builds its invoice from scratch, so the methods do not depend on
    /// each other and can be called in any order.
    /// </summary>
    public class CreateInvoiceXML
    {
        string clientCertificatePath;
        string clientCertificatePassword;
        
        /// <summary>
        /// The path and password are only stored here. They are first used when UBLSigner is
        /// created at the end of each getSigned method, so a wrong path or password shows up there,
        /// not here.
        /// </summary>
        public CreateInvoiceXML(string clientCertificatePath, string clientCertificatePassword)
        {
            this.clientCertificatePath = clientCertificatePath;
            this.clientCertificatePassword = clientCertificatePassword;
        }

        /**
     * Metoda getSignedInvoice - Potpisani UBL 2.1 racun.
     * Svi elementi retka, osim ID, su dodatni elementi. 
     * Ovisno o korištenju, mogu se pojaviti više puta.
     *
     * @return potpisani UBL 2.1 racun.
     */
    public byte[] getSignedInvoice()
    {
        InvoiceType invoice = new InvoiceType();

        // Element: ID: Racun, različiti tipovi dokumenata imaju različite identifikacijske sheme.
        IDType id = new IDType();
        // A new GUID on every call means two calls never produce the same invoice ID, so repeated
        // output cannot be compared byte for byte.
        id.Value = Guid.NewGuid().ToString();

        invoice.ID = id;

        // Element: IssueDate: Datum i vrijeme izdavanja
        IssueDateType issueDate = new IssueDateType();
        // IssueDate, DueDate and the invoice period all read the clock separately, so each call
        // gives different content and a different signature.
        issueDate.Value = DateTime.Now;

        invoice.IssueDate = issueDate;

        // Element: InvoiceTypeCode: Vrsta dokumenta
        InvoiceTypeCodeType invoiceTypeCode = new InvoiceTypeCodeType();
        // Under UNTDID 1001, which EN 16931 uses for the document type, 380 is a commercial
        // invoice. A credit note or correction needs a different code and would normally also
        // carry the BillingReference below.
        invoiceTypeCode.Value = "380";

        invoice.InvoiceTypeCode = invoiceTypeCode;

        //Element: DueDate
        DueDateType dueDate = new DueDateType();
        dueDate.Value = DateTime.Now;

        invoice.DueDate = dueDate;

        // Element : DocumentCurrencyCode 
        DocumentCurrencyCodeType documentCurrencyCode = new DocumentCurrencyCodeType();
        documentCurrencyCode.Value = "HRK";

        invoice.DocumentCurrencyCode = documentCurrencyCode;

        // Element: InvoicePeriod
        // Element: Description
        DescriptionCodeType descriptionCode = new DescriptionCodeType();
        descriptionCode.Value = "3";


        PeriodType period = new PeriodType()
        {
            DescriptionCode = new DescriptionCodeType[]
            {
                descriptionCode
            },
            StartDate = new StartDateType { Value = DateTime.Now },
            EndDate = new EndDateType { Value = DateTime.Now },
        };

        // The period is set here. The paymentTerms object built next is filled but never attached
        // to the invoice, so its notes do not appear in the XML.
        invoice.InvoicePeriod = new PeriodType[] {period};

        // Element: PaymentTerms
        PaymentTermsType paymentTerms = new PaymentTermsType();

        paymentTerms.Note = new NoteType[]
        {
            new NoteType {Value = "Molimo vas račun uplatiti do navedenog datuma."},
            new NoteType {Value ="Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata."},

        };

        // Element: Note slobodni tekst

        NoteType noteIzravno = new NoteType();
        noteIzravno.Value = "Napomena na računu";

        invoice.Note = new NoteType[]
            {
                noteIzravno,
                new NoteType {Value = "Oznaka operatera: Blagajnik1"},
                new NoteType {Value = "Vrijeme izdavanja: 15:02:23"},
                new NoteType {Value = "Odgovorna osoba: Ivo Ivić"}
            };

       

        // Element: ProfileID : Mozda je moguce koristiti i "schemeAgency" da se definira profil. 
        // koristiti default settings za profile: schemeAgencyID="AgencyIdentifier" schemeAgencyName="AgencyName" schemeVersionID="2.1"
        ProfileIDType profileId = new ProfileIDType();
        profileId.Value = "Profile1";

        invoice.ProfileID = profileId;

        // Element: CustomizationID : Naznačavanje implementacije jezgre. Definira set pravila i semantičko značenje podataka unutar dokumenta koristeći UBL sheme. 
        CustomizationIDType customizationId = new CustomizationIDType();
        // EN 16931 validation rules are chosen by this value. Changing it changes which rules the
        // receiver applies.
        customizationId.Value = "urn:cen.eu:en16931:2017";

        invoice.CustomizationID = customizationId;

        // This flag is always false, so the BillingReference block below never runs. It shows the
        // shape needed when the invoice refers to an earlier one.
        Boolean exampleOnlyOfApi = false;
        // Element: BillingReference : Referenca na druge fakture.
        // INFO: Kod bi se trebao koristiti kada se izdaje ispravak, prenhodni racun, dospjeli racun, racun trazenja (za potrebe programera). 
        if (exampleOnlyOfApi)
            {
                BillingReferenceType billingReference = new BillingReferenceType();

                IDType idKorig = new IDType();
                idKorig.Value = "1/P001/1";

                IssueDateType issueDateKorig = new IssueDateType();
                issueDateKorig.Value = DateTime.Now;

                DocumentReferenceType documentReferenceType = new DocumentReferenceType
                {
                    ID = idKorig,
                    IssueDate = issueDateKorig,
                };

                billingReference.InvoiceDocumentReference = documentReferenceType;

                invoice.BillingReference = new BillingReferenceType[] { billingReference };
            }

        //Variable:
        String currency = "HRK";

        // Element: TaxScheme - PDV: "VAT","215"
        TaxSchemeType taxSchemeTypeVAT = new TaxSchemeType
        {
            ID = new IDType { Value = "VAT" },
            TaxTypeCode = new TaxTypeCodeType { Value = "S" },
        };

        // Element: TaxScheme - FRE
        TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
        {
            ID = new IDType { Value = "FRE" },
        };

        // Element: AccountingSupplierParty
        SupplierPartyType supplierPartyType = new SupplierPartyType();

        PartyLegalEntityType partyLegalEntityS = new PartyLegalEntityType { CompanyLegalForm = new CompanyLegalFormType { Value = "doo" } };

        CompanyIDType companyIdSpec = new CompanyIDType { Value = "84124662289" };

        partyLegalEntityS.CompanyID = companyIdSpec;
        partyLegalEntityS.RegistrationName = new RegistrationNameType { Value = "Lumora d.o.o" };

        supplierPartyType.Party = new PartyType()
        {
            PartyLegalEntity = new PartyLegalEntityType[]
            {
                partyLegalEntityS
            },
            PartyName = new PartyNameType[]
             {
                new PartyNameType { Name = new NameType1 { Value = "naziv"}}
             },
            PartyTaxScheme = new PartyTaxSchemeType[]
            {
                new PartyTaxSchemeType 
                {
                    // The supplier VAT number carries the HR prefix. The legal-entity CompanyID
                    // and EndpointID use the same digits without it.
                    CompanyID = new CompanyIDType { Value = "HR84124662289", schemeID = "9934" }, TaxScheme = taxSchemeTypeVAT,

               }},
            EndpointID = new EndpointIDType { Value = "84124662289", schemeID ="9934" }
        };


       var streetName = new StreetNameType { Value = "Ulica 22" };
        var cbcCountry =new CountryType
        {
            Name = new NameType1 { Value = "HRVATSKA" },
            IdentificationCode = new IdentificationCodeType { Value = "HR" }
        };

        var cbcCityName = new CityNameType { Value = "Primjerovo" };
        var cbcPostalZone = new PostalZoneType { Value = "12345" };

        // cbcPostalZone is built but not set on the address, so the supplier address has no postal
        // zone in this method.
        supplierPartyType.Party.PostalAddress = new AddressType() { StreetName = streetName, Country = cbcCountry, CityName = cbcCityName};
        invoice.AccountingSupplierParty = supplierPartyType;

        // Element: AccountingCustomerParty
        CustomerPartyType customerPartyType = new CustomerPartyType();

        // Specificiranje grupe stranke
        PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();

        partyLegalEntityType.RegistrationName = new RegistrationNameType { Value = "Firma doo" };
        partyLegalEntityType.CompanyID = new CompanyIDType { Value = "HR85821130368" };

        customerPartyType.Party = new PartyType();
        customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[]
        {
            partyLegalEntityType
        };


        PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType { CompanyID = new CompanyIDType { Value = "HR85821130368", schemeID ="9934" }, TaxScheme = taxSchemeTypeVAT };
        customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[] { partyTaxSchemeType };

        StreetNameType streetNameCus = new StreetNameType { Value = "Ulica 22" };
        CountryType cbcCountryCus = new CountryType { Name = new NameType1 { Value = "HRVATSKA" }, IdentificationCode = new IdentificationCodeType { Value = "HR" } };
        CityNameType cbcCityNameCus = new CityNameType { Value = "Primjerovo" };
        PostalZoneType cbcPostalZoneCus = new PostalZoneType { Value = "12345" };


        customerPartyType.Party.PostalAddress = new AddressType() { Country = cbcCountryCus, CityName = cbcCityNameCus, StreetName = streetNameCus };


        customerPartyType.Party.EndpointID = new EndpointIDType { Value = "85821130368", schemeID = "9934" };
        invoice.AccountingCustomerParty = customerPartyType;

        // Element: PaymentMeans 
        // Element: PaymentMeansCode 
        // Element: Note 
        PaymentMeansType paymentMeansType = new PaymentMeansType();

        paymentMeansType.InstructionNote = new InstructionNoteType[]
        {
            new InstructionNoteType { Value = "VIRMAN"}
        };

        // Under UNTDID 4461, 30 is a credit transfer, as in the second method. The last two use 42.
        paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType { Value = "30" };

        // Element: PayeeFinancialAccount
        paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
        {
            ID = new IDType { Value = "IBAN: HR6724020061100587926" },
            Name = new NameType1 { Value = "Žiro račun" },
            FinancialInstitutionBranch = new BranchType { ID = new IDType { Value = "SWIFT/BUIC:" } }
        };

        invoice.PaymentMeans = new PaymentMeansType[]
        {
            paymentMeansType
        };

        //(LineID) Element: LineReference - Obavezno samo za ispravke i storno racune
        LineReferenceType lineReference = new LineReferenceType();

        // Element: InvoiceLine : grupiranje informacija specifičnih za retke računa

        InvoiceLineType[] invoiceLineTypeArray = new InvoiceLineType[1];
        // This one-element array is replaced by the two-line list below. LineCountNumeric is
        // set by hand to 2 and has to be kept equal to the number of lines added.
        invoiceLineTypeArray[0] = new InvoiceLineType();
        invoice.InvoiceLine = invoiceLineTypeArray;
        InvoiceLineType invoiceLineType;

        // LineCountNumeric is not computed. If lines are added or removed it must be updated by
        // hand.
        invoice.LineCountNumeric = new LineCountNumericType { Value = 2 };

        MonetaryTotalType monetaryTotalType = new MonetaryTotalType();



        // LineExtensionAmount must equal the sum of the line net amounts: 32 + 32 = 64.
        monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType { Value = 64, currencyID = currency }; // Ukupan iznos računa bez PDV-a
        monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType { Value = 0, currencyID = currency }; // Ukupan iznos dodataka i popusta iskazan na razini računa (Dodaci se zbrajaju, a popusti oduzimaju)
        // TaxExclusiveAmount = LineExtensionAmount - AllowanceTotalAmount = 64 - 0 = 64.
        monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType { Value = 64, currencyID = currency }; // Ukupan iznos za plaćanje bez PDV-a
        // TaxInclusiveAmount = TaxExclusiveAmount + tax total = 64 + 16 = 80.
        monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType { Value = 80, currencyID = currency }; // Ukupan iznos s PDV-om
        monetaryTotalType.PrepaidAmount = new PrepaidAmountType { Value = 0, currencyID = currency }; // Ukupan iznos predujma/akontacije (VEĆ PLAĆENO)
        // PayableAmount = TaxInclusiveAmount - PrepaidAmount = 80 - 0 = 80.
        monetaryTotalType.PayableAmount = new PayableAmountType { Value = 80, currencyID = currency }; // Ukupan iznos za plaćanje
        invoice.LegalMonetaryTotal = monetaryTotalType;



        // The tax amount is 25% of the taxable 64, which is 16. The same variable feeds both the
        // subtotal and the total, so the two cannot drift apart.
        decimal total_amount = 16;

        TaxTotalType taxTotalType = new TaxTotalType();

        TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

        taxSubtotalType.TaxableAmount = new TaxableAmountType { Value = 64, currencyID = currency }; // Ukupan oporezivi iznos koji je predmetom oporezivanja za PDV
        taxSubtotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency }; // Ukupan iznos poreza
        taxSubtotalType.TaxCategory = new TaxCategoryType
        {
            ID = new IDType { Value = "S" },
            Percent = new PercentType1 { Value = 25 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
            PerUnitAmount = new PerUnitAmountType { currencyID = currency, Value = 25 },
            TaxScheme = taxSchemeTypeVAT
        };

        // Element: TaxExemptionReason - samo u posebnim slučajevima
        Boolean taxExemption = false;
        // This is always false here. Exemption reasons are only needed for non-standard
        // categories, such as the E and AE cases in the later methods.
        if (taxExemption)
        {
            TaxExemptionReasonType[] taxExemptionReasonTypeArray = new TaxExemptionReasonType[1];
            taxExemptionReasonTypeArray[0] = new TaxExemptionReasonType();
            taxExemptionReasonTypeArray[0].Value = "";

            taxSubtotalType.TaxCategory.TaxExemptionReason = taxExemptionReasonTypeArray;
            taxSubtotalType.TaxCategory.TaxExemptionReasonCode = new TaxExemptionReasonCodeType { Value = "" };
        }

        taxTotalType.TaxSubtotal = new TaxSubtotalType[]
        {
            taxSubtotalType
        };

        // The TaxTotal amount must equal the sum of its subtotals. With a single subtotal both are
        // total_amount.
        taxTotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency };

        invoice.TaxTotal = new TaxTotalType[]
        {
            taxTotalType
        };

        // C62 is the UN/ECE Recommendation 20 unit code for "one", used as the quantities' unitCode.
        string quantityUnitCode = "C62"; // Kod
        List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

		// Element: ID
		// Element: InvoicedQuantity
		// Element: LineExtensionAmount : Neto iznos retka, količina*cijena. 
		// Element: Item : Element: SellersItemIdentification
		// Element: ClassifiedTaxCategory: Stopa, mogu postojati različite stope unutar dokumenta, 25% je u RH
		// Element: Name : Naziv artikla (ime/naziv robe ili proizvoda/usluge)
		// Element: Price: Element: PriceAmount
		// Element: AllowanceCharge: Logično okruzio sve sa AllowanceCharge i Price jer su na razini jednog artikla 
		invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "1" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 32, currencyID = currency },
            AllowanceCharge = new AllowanceChargeType[]
            {
                new AllowanceChargeType
                {
                    // This is a line-level discount. ChargeIndicator false marks it as an
                    // allowance. Amount = BaseAmount × MultiplierFactorNumeric / 100 = 40 × 20 /
                    // 100 = 8.
                    AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                    ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                    BaseAmount = new BaseAmountType { Value = 40, currencyID = currency },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = 20 },
                    Amount = new AmountType2 { Value = 8, currencyID = currency }
                }
            },

            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 32, currencyID = currency },
                AllowanceCharge = new AllowanceChargeType[]
                {
                    new AllowanceChargeType
                    {
                        // The same discount of 8 on 40 is repeated inside Price as the reduction
                        // from gross to net price. This is why PriceAmount is 32 and not 40.
                        AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                        ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                        ID = new IDType { Value = "VAT" }, // Identifikacijska oznaka
                        Amount = new AmountType2 { Value = 8, currencyID = currency },
                        BaseAmount = new BaseAmountType { Value = 40, currencyID = currency }
                    }
                },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla1" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                    new TaxCategoryType
                    {
                        // The line's tax category and percent must match the document-level
                        // subtotal (S, 25). A line with another rate would need its own
                        // TaxSubtotal.
                        Percent = new PercentType1 { Value = 25 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
                        ID = new IDType { Value = "S" },
                        TaxScheme = taxSchemeTypeVAT
                    }
                },
                Name = new NameType1 { Value= "Artikal 1" }
            }
        };

        invoiceLineTypeList.Add(invoiceLineType);

        invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "2" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 32, currencyID = currency },
            AllowanceCharge = new AllowanceChargeType[]
            {
                new AllowanceChargeType
                {
                    AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                    ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                    BaseAmount = new BaseAmountType { Value = 40, currencyID = currency },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = 20 },
                    Amount = new AmountType2 { Value = 8, currencyID = currency }
                }
            },
            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 32, currencyID = currency },
                AllowanceCharge = new AllowanceChargeType[]
                {
                    new AllowanceChargeType
                    {
                        AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                        ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                        ID = new IDType { Value = "VAT" }, // Identifikacijska oznaka
                        Amount = new AmountType2 { Value = 8, currencyID = currency },
                        BaseAmount = new BaseAmountType { Value = 40, currencyID = currency }
                    }
                },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla2" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                    new TaxCategoryType
                    {
                        Percent = new PercentType1 { Value = 25 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
                        ID = new IDType { Value = "S" },
                        TaxScheme = taxSchemeTypeVAT
                    }
                },
                Name = new NameType1 { Value = "Artikal 2" }
            }
        };
        invoiceLineTypeList.Add(invoiceLineType);



        // This replaces the placeholder array set above. Only the two lines in the list are
        // serialized.
        invoice.InvoiceLine = invoiceLineTypeList.ToArray();

        XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();

        // The prefixes only affect how the serialized XML looks. The namespace URIs are what
        // identify the UBL components.
        nameSpace.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
        nameSpace.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
        nameSpace.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

        // The stream is read twice. First XmlDocument loads it from the current position, then the
        // signer gets ToArray. ToArray returns the whole buffer whatever the position is.
        using (MemoryStream memoryStream = new MemoryStream())
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(InvoiceType));
            xmlSerializer.Serialize(memoryStream, invoice, nameSpace);

            // The position is reset after Serialize leaves it at the end. Without the reset,
            // doc.Load would read nothing and fail.
            memoryStream.Position = 0;

            XmlDocument doc = new XmlDocument();
            doc.Load(memoryStream);

            // factoryImpl is created but not used later in this method.
            com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl factoryImpl = new com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl();

            //sign the document with eracun-signature-1.1.0-jar-with-dependencies.jar
            UBLSigner ublSigner = new UBLSigner(clientCertificatePath, clientCertificatePassword, "Invoice");
            // The signer takes the raw UTF-8 serializer output and returns the signed document as
            // bytes. The "Invoice" argument names the root document type.
            byte[] signedUblInvoice = ublSigner.signUBLDocument(memoryStream.ToArray());
            
               return signedUblInvoice;
        }
    }

    /**
     * Metoda getSignedInvoiceFINAprimjerUPDVu - Potpisani UBL 2.1 racun (primjer u sustavu PDV-a).
     * Svi elementi retka, osim ID, su dodatni elementi. 
     * Ovisno o korištenju, mogu se pojaviti više puta.
     *
     * @return potpisani UBL 2.1 racun.
     */
    public byte[] getSignedInvoiceFINAprimjerUPDVu()
    {
        InvoiceType invoice = new InvoiceType();

        // Element: ID: Racun, različiti tipovi dokumenata imaju različite identifikacijske sheme.
        IDType id = new IDType();
        id.Value = Guid.NewGuid().ToString();

        invoice.ID = id;

        // Element: IssueDate: Datum i vrijeme izdavanja
        IssueDateType issueDate = new IssueDateType();
        issueDate.Value = DateTime.Now;

        invoice.IssueDate = issueDate;

        // Element: InvoiceTypeCode: Vrsta dokumenta
        InvoiceTypeCodeType invoiceTypeCode = new InvoiceTypeCodeType();
        invoiceTypeCode.Value = "380";

        invoice.InvoiceTypeCode = invoiceTypeCode;

        //Element: DueDate
        DueDateType dueDate = new DueDateType();
        dueDate.Value = DateTime.Now;

        invoice.DueDate = dueDate;

        // Element : DocumentCurrencyCode 
        DocumentCurrencyCodeType documentCurrencyCode = new DocumentCurrencyCodeType();
        documentCurrencyCode.Value = "HRK";

        invoice.DocumentCurrencyCode = documentCurrencyCode;

        // Element: InvoicePeriod
        // Element: Description
        DescriptionCodeType descriptionCode = new DescriptionCodeType();
        descriptionCode.Value = "3";


        PeriodType period = new PeriodType()
        {
            DescriptionCode = new DescriptionCodeType[]
            {
                descriptionCode
            },
            StartDate = new StartDateType { Value = DateTime.Now },
            EndDate = new EndDateType { Value = DateTime.Now },
        };

        invoice.InvoicePeriod = new PeriodType[] {period};

        // Element: PaymentTerms
        PaymentTermsType paymentTerms = new PaymentTermsType();

        paymentTerms.Note = new NoteType[]
        {
            new NoteType {Value = "Molimo vas račun uplatiti do navedenog datuma."},
            new NoteType {Value ="Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata."},

        };

        // Element: Note slobodni tekst

        NoteType noteIzravno = new NoteType();
        noteIzravno.Value = "Napomena na računu";

        invoice.Note = new NoteType[]
            {
                noteIzravno,
                new NoteType {Value = "Oznaka operatera: Blagajnik1"},
                new NoteType {Value = "Vrijeme izdavanja: 15:02:23"},
                new NoteType {Value = "Odgovorna osoba: Ivo Ivić"}
            };

       

        // Element: ProfileID : Mozda je moguce koristiti i "schemeAgency" da se definira profil. 
        // koristiti default settings za profile: schemeAgencyID="AgencyIdentifier" schemeAgencyName="AgencyName" schemeVersionID="2.1"
        ProfileIDType profileId = new ProfileIDType();
        profileId.Value = "Profile1";

        invoice.ProfileID = profileId;

        // Element: CustomizationID : Naznačavanje implementacije jezgre. Definira set pravila i semantičko značenje podataka unutar dokumenta koristeći UBL sheme. 
        CustomizationIDType customizationId = new CustomizationIDType();
        customizationId.Value = "urn:cen.eu:en16931:2017";

        invoice.CustomizationID = customizationId;

        Boolean exampleOnlyOfApi = false;
        // Element: BillingReference : Referenca na druge fakture.
        // INFO: Kod bi se trebao koristiti kada se izdaje ispravak, prenhodni racun, dospjeli racun, racun trazenja (za potrebe programera). 
        if (exampleOnlyOfApi)
        {
            BillingReferenceType billingReference = new BillingReferenceType();

            IDType idKorig = new IDType();
            idKorig.Value = "1/P001/1";

            IssueDateType issueDateKorig = new IssueDateType();
            issueDateKorig.Value = DateTime.Now;

            DocumentReferenceType documentReferenceType = new DocumentReferenceType
            {
                ID = idKorig,
                IssueDate = issueDateKorig,
            };

            billingReference.InvoiceDocumentReference = documentReferenceType;

            invoice.BillingReference = new BillingReferenceType[] { billingReference };
        }

        //Variable:
        String currency = "HRK";

        // Element: TaxScheme - PDV: "VAT","215"
        TaxSchemeType taxSchemeTypeVAT = new TaxSchemeType
        {
            ID = new IDType { Value = "VAT" },
            TaxTypeCode = new TaxTypeCodeType { Value = "S" },
        };

        // Element: TaxScheme - FRE
        TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
        {
            ID = new IDType { Value = "FRE" },
        };

        // Element: AccountingSupplierParty
        SupplierPartyType supplierPartyType = new SupplierPartyType();

        PartyLegalEntityType partyLegalEntityS = new PartyLegalEntityType { CompanyLegalForm = new CompanyLegalFormType { Value = "doo" } };

        CompanyIDType companyIdSpec = new CompanyIDType { Value = "84124662289" };

        partyLegalEntityS.CompanyID = companyIdSpec;
        partyLegalEntityS.RegistrationName = new RegistrationNameType { Value = "Lumora d.o.o" };

        supplierPartyType.Party = new PartyType()
        {
            PartyLegalEntity = new PartyLegalEntityType[]
            {
                partyLegalEntityS
            },
            PartyName = new PartyNameType[]
             {
                new PartyNameType { Name = new NameType1 { Value = "naziv"}}
             },
            PartyTaxScheme = new PartyTaxSchemeType[]
            {
                new PartyTaxSchemeType 
                {
                    // Unlike getSignedInvoice, this CompanyID has no schemeID attribute.
                    CompanyID = new CompanyIDType { Value = "HR84124662289"}, TaxScheme = taxSchemeTypeVAT,

               }},
            EndpointID = new EndpointIDType { Value = "84124662289", schemeID ="9934" }
        };


       var streetName = new StreetNameType { Value = "Ulica 22" };
        var cbcCountry =new CountryType
        {
            Name = new NameType1 { Value = "HRVATSKA" },
            IdentificationCode = new IdentificationCodeType { Value = "HR" }
        };

        var cbcCityName = new CityNameType { Value = "Primjerovo" };
        var cbcPostalZone = new PostalZoneType { Value = "12345" };

        supplierPartyType.Party.PostalAddress = new AddressType() { StreetName = streetName, Country = cbcCountry, CityName = cbcCityName};
        invoice.AccountingSupplierParty = supplierPartyType;

        // Element: AccountingCustomerParty
        CustomerPartyType customerPartyType = new CustomerPartyType();

        // Specificiranje grupe stranke
        PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();

        partyLegalEntityType.RegistrationName = new RegistrationNameType { Value = "Firma doo" };
        partyLegalEntityType.CompanyID = new CompanyIDType { Value = "HR85821130368" };

        customerPartyType.Party = new PartyType();
        customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[]
        {
            partyLegalEntityType
        };


        PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType { CompanyID = new CompanyIDType { Value = "HR85821130368" }, TaxScheme = taxSchemeTypeVAT };
        customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[] { partyTaxSchemeType };

        StreetNameType streetNameCus = new StreetNameType { Value = "Ulica 22" };
        CountryType cbcCountryCus = new CountryType { Name = new NameType1 { Value = "HRVATSKA" }, IdentificationCode = new IdentificationCodeType { Value = "HR" } };
        CityNameType cbcCityNameCus = new CityNameType { Value = "Primjerovo" };
        PostalZoneType cbcPostalZoneCus = new PostalZoneType { Value = "12345" };


        customerPartyType.Party.PostalAddress = new AddressType() { Country = cbcCountryCus, CityName = cbcCityNameCus, StreetName = streetNameCus };


        customerPartyType.Party.EndpointID = new EndpointIDType { Value = "85821130368", schemeID = "9934" };
        invoice.AccountingCustomerParty = customerPartyType;

        // Element: PaymentMeans 
        // Element: PaymentMeansCode 
        // Element: Note 
        PaymentMeansType paymentMeansType = new PaymentMeansType();

        paymentMeansType.InstructionNote = new InstructionNoteType[]
        {
            new InstructionNoteType { Value = "VIRMAN"}
        };

        paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType { Value = "30" };

        // Element: PayeeFinancialAccount
        paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
        {
            ID = new IDType { Value = "IBAN: HR6724020061100587926" },
            Name = new NameType1 { Value = "Žiro račun" },
            FinancialInstitutionBranch = new BranchType { ID = new IDType { Value = "SWIFT/BUIC:" } }
        };

        // This replaces the "VIRMAN" note set above. Only "Platiti do navedenog datuma!" is
        // serialized.
        paymentMeansType.InstructionNote = new InstructionNoteType[]
        {
            new InstructionNoteType { Value = "Platiti do navedenog datuma!"}
        };
        // PaymentID is the payment reference that goes with the credit transfer.
        paymentMeansType.PaymentID = new PaymentIDType[]
        {
            new PaymentIDType {Value = "HR00 001-1918"}
        };

        invoice.PaymentMeans = new PaymentMeansType[]
        {
            paymentMeansType
        };

        //(LineID) Element: LineReference - Obavezno samo za ispravke i storno racune
        LineReferenceType lineReference = new LineReferenceType();

        // Element: InvoiceLine : grupiranje informacija specifičnih za retke računa

        InvoiceLineType[] invoiceLineTypeArray = new InvoiceLineType[1];
        invoiceLineTypeArray[0] = new InvoiceLineType();
        invoice.InvoiceLine = invoiceLineTypeArray;
        InvoiceLineType invoiceLineType;

        // This has to equal the two lines added to the list below.
        invoice.LineCountNumeric = new LineCountNumericType { Value = 2 };

        MonetaryTotalType monetaryTotalType = new MonetaryTotalType();



        // 32 + 32 = 64 net. 25% VAT is 16, so 64 + 16 = 80 is payable.
        monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType { Value = 64, currencyID = currency }; // Ukupan iznos računa bez PDV-a
        monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType { Value = 0, currencyID = currency }; // Ukupan iznos dodataka i popusta iskazan na razini računa (Dodaci se zbrajaju, a popusti oduzimaju)
        monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType { Value = 64, currencyID = currency }; // Ukupan iznos za plaćanje bez PDV-a
        monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType { Value = 80, currencyID = currency }; // Ukupan iznos s PDV-om
        monetaryTotalType.PrepaidAmount = new PrepaidAmountType { Value = 0, currencyID = currency }; // Ukupan iznos predujma/akontacije (VEĆ PLAĆENO)
        monetaryTotalType.PayableAmount = new PayableAmountType { Value = 80, currencyID = currency }; // Ukupan iznos za plaćanje


        invoice.LegalMonetaryTotal = monetaryTotalType;



        // 16 = 64 × 25%, used for both the subtotal and the total.
        decimal total_amount = 16;

        TaxTotalType taxTotalType = new TaxTotalType();

        TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

        taxSubtotalType.TaxableAmount = new TaxableAmountType { Value = 64, currencyID = currency }; // Ukupan oporezivi iznos koji je predmetom oporezivanja za PDV
        taxSubtotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency }; // Ukupan iznos poreza
        taxSubtotalType.TaxCategory = new TaxCategoryType
        {
            ID = new IDType { Value = "S" },
            Percent = new PercentType1 { Value = 25 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
            PerUnitAmount = new PerUnitAmountType { currencyID = currency, Value = 25 },
            TaxScheme = taxSchemeTypeVAT
        };

        // Element: TaxExemptionReason - samo u posebnim slučajevima
        Boolean taxExemption = false;
        if (taxExemption)
        {
            TaxExemptionReasonType[] taxExemptionReasonTypeArray = new TaxExemptionReasonType[1];
            taxExemptionReasonTypeArray[0] = new TaxExemptionReasonType();
            taxExemptionReasonTypeArray[0].Value = "";

            taxSubtotalType.TaxCategory.TaxExemptionReason = taxExemptionReasonTypeArray;
            taxSubtotalType.TaxCategory.TaxExemptionReasonCode = new TaxExemptionReasonCodeType { Value = "" };
        }

        taxTotalType.TaxSubtotal = new TaxSubtotalType[]
        {
            taxSubtotalType
        };

        taxTotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency };

        invoice.TaxTotal = new TaxTotalType[]
        {
            taxTotalType
        };

        string quantityUnitCode = "C62"; // Kod
        List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

            // Element: ID
            // Element: InvoicedQuantity
            // Element: LineExtensionAmount : Neto iznos retka, količina*cijena. 
            // Element: Item : Element: SellersItemIdentification
            // Element: ClassifiedTaxCategory: Stopa, mogu postojati različite stope unutar dokumenta, 25% je u RH
            // Element: Name : Naziv artikla (ime/naziv robe ili proizvoda/usluge)
            // Element: Price: Element: PriceAmount
            // Element: AllowanceCharge: Logično okruzio sve sa AllowanceCharge i Price jer su na razini jednog artikla 
            invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "1" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 32, currencyID = currency },
            AllowanceCharge = new AllowanceChargeType[]
            {
                new AllowanceChargeType
                {
                    AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                    ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                    BaseAmount = new BaseAmountType { Value = 40, currencyID = currency },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = 20 },
                    Amount = new AmountType2 { Value = 8, currencyID = currency }
                }
            },

            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 32, currencyID = currency },
                AllowanceCharge = new AllowanceChargeType[]
                {
                    new AllowanceChargeType
                    {
                        AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                        ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                        ID = new IDType { Value = "VAT" }, // Identifikacijska oznaka
                        Amount = new AmountType2 { Value = 8, currencyID = currency },
                        BaseAmount = new BaseAmountType { Value = 40, currencyID = currency }
                    }
                },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla1" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                    new TaxCategoryType
                    {
                        Percent = new PercentType1 { Value = 25 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
                        ID = new IDType { Value = "S" },
                        TaxScheme = taxSchemeTypeVAT
                    }
                },
                Name = new NameType1 { Value= "Artikal 1" }
            }
        };

        invoiceLineTypeList.Add(invoiceLineType);

        invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "2" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 32, currencyID = currency },
            AllowanceCharge = new AllowanceChargeType[]
            {
                new AllowanceChargeType
                {
                    AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                    ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                    BaseAmount = new BaseAmountType { Value = 40, currencyID = currency },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = 20 },
                    Amount = new AmountType2 { Value = 8, currencyID = currency }
                }
            },
            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 32, currencyID = currency },
                AllowanceCharge = new AllowanceChargeType[]
                {
                    new AllowanceChargeType
                    {
                        AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                        ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                        ID = new IDType { Value = "VAT" }, // Identifikacijska oznaka
                        Amount = new AmountType2 { Value = 8, currencyID = currency },
                        BaseAmount = new BaseAmountType { Value = 40, currencyID = currency }
                    }
                },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla2" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                    new TaxCategoryType
                    {
                        Percent = new PercentType1 { Value = 25 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
                        ID = new IDType { Value = "S" },
                        TaxScheme = taxSchemeTypeVAT
                    }
                },
                Name = new NameType1 { Value = "Artikal 2" }
            }
        };
        invoiceLineTypeList.Add(invoiceLineType);



        invoice.InvoiceLine = invoiceLineTypeList.ToArray();

        XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();

        nameSpace.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
        nameSpace.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
        nameSpace.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

        using (MemoryStream memoryStream = new MemoryStream())
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(InvoiceType));
            xmlSerializer.Serialize(memoryStream, invoice, nameSpace);

            memoryStream.Position = 0;

            XmlDocument doc = new XmlDocument();
            doc.Load(memoryStream);

            com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl factoryImpl = new com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl();

            //sign the document with eracun-signature-1.1.0-jar-with-dependencies.jar
            UBLSigner ublSigner = new UBLSigner(clientCertificatePath, clientCertificatePassword, "Invoice");
            // The returned bytes are the signed document. Nothing in this method changes them
            // after signing.
            byte[] signedUblInvoice = ublSigner.signUBLDocument(memoryStream.ToArray());
            
                return signedUblInvoice;
        }
    }

    /**
     * Metoda getSignedInvoiceNijeUSustavu - Potpisani UBL 2.1 racun (izdavatelj nije u sustavu PDV-a).
     * Svi elementi retka, osim ID, su dodatni elementi. 
     * Ovisno o korištenju, mogu se pojaviti više puta.
     *
     * @return potpisani UBL 2.1 racun.
     */
    public byte[] getSignedInvoiceNijeUSustavu()
    {
        InvoiceType invoice = new InvoiceType();

        // Element: ID: Racun, različiti tipovi dokumenata imaju različite identifikacijske sheme.
        IDType id = new IDType();
        id.Value = Guid.NewGuid().ToString();

        invoice.ID = id;

        // Element: IssueDate: Datum i vrijeme izdavanja
        IssueDateType issueDate = new IssueDateType();
        issueDate.Value = DateTime.Now;

        invoice.IssueDate = issueDate;

        // Element: InvoiceTypeCode: Vrsta dokumenta
        InvoiceTypeCodeType invoiceTypeCode = new InvoiceTypeCodeType();
        invoiceTypeCode.Value = "380";

        invoice.InvoiceTypeCode = invoiceTypeCode;

        //Element: DueDate
        DueDateType dueDate = new DueDateType();
        dueDate.Value = DateTime.Now;

        invoice.DueDate = dueDate;

        // Element : DocumentCurrencyCode 
        DocumentCurrencyCodeType documentCurrencyCode = new DocumentCurrencyCodeType();
        documentCurrencyCode.Value = "HRK";

        invoice.DocumentCurrencyCode = documentCurrencyCode;

        // Element: InvoicePeriod
        // Element: Description
        DescriptionCodeType descriptionCode = new DescriptionCodeType();
        descriptionCode.Value = "3";


        PeriodType period = new PeriodType()
        {
            DescriptionCode = new DescriptionCodeType[]
            {
                descriptionCode
            },
            StartDate = new StartDateType { Value = DateTime.Now },
            EndDate = new EndDateType { Value = DateTime.Now },
        };

        invoice.InvoicePeriod = new PeriodType[] {period};

        // Element: PaymentTerms
        PaymentTermsType paymentTerms = new PaymentTermsType();

        paymentTerms.Note = new NoteType[]
        {
            new NoteType {Value = "Molimo vas račun uplatiti do navedenog datuma."},
            new NoteType {Value ="Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata."},

        };

        // Element: Note slobodni tekst

        NoteType noteIzravno = new NoteType();
        noteIzravno.Value = "Napomena na računu";

        invoice.Note = new NoteType[]
            {
                noteIzravno,
                new NoteType {Value = "Oznaka operatera: Blagajnik1"},
                new NoteType {Value = "Vrijeme izdavanja: 15:02:23"},
                new NoteType {Value = "Odgovorna osoba: Ivo Ivić"}
            };

        

        // Element: ProfileID : Mozda je moguce koristiti i "schemeAgency" da se definira profil. 
        // koristiti default settings za profile: schemeAgencyID="AgencyIdentifier" schemeAgencyName="AgencyName" schemeVersionID="2.1"
        ProfileIDType profileId = new ProfileIDType();
        profileId.Value = "Profile1";

        invoice.ProfileID = profileId;

        // Element: CustomizationID : Naznačavanje implementacije jezgre. Definira set pravila i semantičko značenje podataka unutar dokumenta koristeći UBL sheme. 
        CustomizationIDType customizationId = new CustomizationIDType();
        customizationId.Value = "urn:cen.eu:en16931:2017";

        invoice.CustomizationID = customizationId;

        Boolean exampleOnlyOfApi = false;
        // Element: BillingReference : Referenca na druge fakture.
        // INFO: Kod bi se trebao koristiti kada se izdaje ispravak, prenhodni racun, dospjeli racun, racun trazenja (za potrebe programera). 
        if (exampleOnlyOfApi)
        {
            BillingReferenceType billingReference = new BillingReferenceType();

            IDType idKorig = new IDType();
            idKorig.Value = "1/P001/1";

            IssueDateType issueDateKorig = new IssueDateType();
            issueDateKorig.Value = DateTime.Now;

            DocumentReferenceType documentReferenceType = new DocumentReferenceType
            {
                ID = idKorig,
                IssueDate = issueDateKorig,
            };

            billingReference.InvoiceDocumentReference = documentReferenceType;

            invoice.BillingReference = new BillingReferenceType[] { billingReference };
        }

        //Variable:
        String currency = "HRK";

        // Element: TaxScheme - FRE
        TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
        {
            ID = new IDType { Value = "FRE" },
        };

        // Element: TaxScheme - PDV: "VAT"
        TaxSchemeType taxSchemeTypeVAT = new TaxSchemeType
        {
            ID = new IDType { Value = "VAT" },
            TaxTypeCode = new TaxTypeCodeType { Value = "S" }
        };

        // Element: AccountingSupplierParty
        // Element: PartyIdentification : Oznaka partnera 
        SupplierPartyType supplierPartyType = new SupplierPartyType();

        // This CompanyLegalForm holds free text and not a short form like "doo".
        PartyLegalEntityType partyLegalEntityS = new PartyLegalEntityType { CompanyLegalForm = new CompanyLegalFormType { Value = "Lumora doo upisan je u trgovačkom sudu u" } };

        CompanyIDType companyIdSpec = new CompanyIDType { Value = "84124662289" };

        partyLegalEntityS.CompanyID = companyIdSpec;
        partyLegalEntityS.RegistrationName = new RegistrationNameType { Value = "Lumora d.o.o" };



        supplierPartyType.Party = new PartyType();
        supplierPartyType.Party.PartyIdentification = new PartyIdentificationType[]
        {
            new PartyIdentificationType()
            {
                // PartyIdentification puts the scheme and the number together in one
                // "scheme:number" string. EndpointID puts the same two parts into separate Value
                // and schemeID fields.
                ID = new IDType{Value="9934:84124662289"},
            }
        };
        supplierPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[]
            {
                partyLegalEntityS
            };
        supplierPartyType.Party.PartyName = new PartyNameType[]
         {
                new PartyNameType { Name = new NameType1 { Value = "naziv"}}
         };
        supplierPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[]
        {
                new PartyTaxSchemeType
                {
                    // The supplier's tax scheme is FRE here instead of VAT, and the number has no
                    // HR prefix. This matches a seller outside VAT.
                    CompanyID = new CompanyIDType { Value = "84124662289"}, TaxScheme = new TaxSchemeType { ID = new IDType { Value = "FRE" } },

               }};
        supplierPartyType.Party.EndpointID = new EndpointIDType { Value = "84124662289", schemeID = "9934" };

        var streetName = new StreetNameType { Value = "Ulica 22" };
        // This country has only the code and no Name, unlike the first two methods. PostalZone is
        // included in this method's addresses.
        var cbcCountry = new CountryType
        {
            IdentificationCode = new IdentificationCodeType { Value = "HR" }
        };

        var cbcCityName = new CityNameType { Value = "Primjerovo" };
        var cbcPostalZone = new PostalZoneType { Value = "12345" };

        supplierPartyType.Party.PostalAddress = new AddressType() { StreetName = streetName, Country = cbcCountry, CityName = cbcCityName, PostalZone = cbcPostalZone};
        invoice.AccountingSupplierParty = supplierPartyType;

        // Element: AccountingCustomerParty
        CustomerPartyType customerPartyType = new CustomerPartyType();


        // Specificiranje grupe stranke
        PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();

        partyLegalEntityType.RegistrationName = new RegistrationNameType { Value = "Fina d.d." };
        partyLegalEntityType.CompanyID = new CompanyIDType { Value = "85821130368" };

        customerPartyType.Party = new PartyType();
        customerPartyType.Party.PartyIdentification = new PartyIdentificationType[]
        {
            new PartyIdentificationType()
            {
                ID= new IDType{Value="9934:85821130368"}
            }
        };
        customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[]
        {
            partyLegalEntityType
        };

        customerPartyType.Party.PartyName = new PartyNameType[]
        {
            new PartyNameType(){Name = new NameType1 {Value = "Firma " } }
        };

        // The buyer keeps its VAT scheme and HR-prefixed number, because only the seller is
        // outside VAT.
        PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType { CompanyID = new CompanyIDType { Value = "HR85821130368" }, TaxScheme = taxSchemeTypeVAT };
        customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[] { partyTaxSchemeType };

        StreetNameType streetNameCus = new StreetNameType { Value = "Ulica 22" };
        CountryType cbcCountryCus = new CountryType { IdentificationCode = new IdentificationCodeType { Value = "HR" } };
        CityNameType cbcCityNameCus = new CityNameType { Value = "Primjerovo" };
        PostalZoneType cbcPostalZoneCus = new PostalZoneType { Value = "12345" };


        customerPartyType.Party.PostalAddress = new AddressType() { Country = cbcCountryCus, CityName = cbcCityNameCus, StreetName = streetNameCus, PostalZone = cbcPostalZoneCus };


        customerPartyType.Party.EndpointID = new EndpointIDType { Value = "85821130368", schemeID = "9934" };
        invoice.AccountingCustomerParty = customerPartyType;

       

        // Element: PaymentMeans 
        // Element: PaymentMeansCode 
        // Element: Note 
        PaymentMeansType paymentMeansType = new PaymentMeansType();

        paymentMeansType.InstructionNote = new InstructionNoteType[]
        {
            new InstructionNoteType { Value = "VIRMAN"}
        };

        // Under UNTDID 4461, 42 is payment to a bank account. The first two methods use 30.
        paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType { Value = "42" };

        // Element: PayeeFinancialAccount
        paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
        {
            ID = new IDType { Value = "IBAN: HR6724020061100587926" },
            Name = new NameType1 { Value = "Žiro račun" },
            FinancialInstitutionBranch = new BranchType { ID = new IDType { Value = "SWIFT/BUIC:" } }
        };

        paymentMeansType.PaymentID = new PaymentIDType[]
        {
            new PaymentIDType{Value="HR00 001-1918"}
        };
        invoice.PaymentMeans = new PaymentMeansType[]
        {
            paymentMeansType
        };

        // An empty PaymentTerms is attached here. This serializes as an element with no content.
        PaymentTermsType paymentTermsType = new PaymentTermsType();

        invoice.PaymentTerms = new PaymentTermsType[]
        {
            paymentTermsType
        };

        // Element: InvoiceLine : grupiranje informacija specifičnih za retke računa

        InvoiceLineType invoiceLineType;

        MonetaryTotalType monetaryTotalType = new MonetaryTotalType();



        // 32 + 50 = 82. The second line has no discount, so its net equals its price.
        monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType { Value = 82, currencyID = currency }; // Ukupan iznos računa bez PDV-a
        monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType { Value = 0, currencyID = currency }; // Ukupan iznos dodataka i popusta iskazan na razini računa (Dodaci se zbrajaju, a popusti oduzimaju)
        monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType { Value = 82, currencyID = currency }; // Ukupan iznos za plaćanje bez PDV-a
        // With no tax, TaxInclusiveAmount equals TaxExclusiveAmount: 82 + 0 = 82.
        monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType { Value = 82, currencyID = currency }; // Ukupan iznos s PDV-om
        monetaryTotalType.PrepaidAmount = new PrepaidAmountType { Value = 0, currencyID = currency }; // Ukupan iznos predujma/akontacije (VEĆ PLAĆENO)
        monetaryTotalType.PayableAmount = new PayableAmountType { Value = 82, currencyID = currency }; // Ukupan iznos za plaćanje
        invoice.LegalMonetaryTotal = monetaryTotalType;



       

        //setting up the exception reason
        TaxExemptionReasonType[] taxExemptionReasonTypeArray = new TaxExemptionReasonType[1]; //iznad stavka računa, tj. kod svakog “Rekapitualcija” u “glavi računa”
       
        taxExemptionReasonTypeArray[0] = new TaxExemptionReasonType();
        // The reason text is attached only to the document-level category (taxCategoryType1). The
        // line categories use taxCategoryType2, which has no reason.
        taxExemptionReasonTypeArray[0].Value = "Nije u susutavu";



        //Setting up the exception code
        TaxExemptionReasonCodeType taxExemptionReasonCodeType = new TaxExemptionReasonCodeType();
        // This code object is built but not attached to any tax category, so it does not appear in
        // the XML.
        taxExemptionReasonCodeType.Value = "O";


        // Zero tax in category E. The subtotal and the total both use this value and stay equal.
        decimal total_amount = 0;

        TaxTotalType taxTotalType = new TaxTotalType();

        TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

        // The whole 82 net is reported as the taxable base of the single E subtotal.
        taxSubtotalType.TaxableAmount = new TaxableAmountType { Value = 82, currencyID = currency }; // Ukupan oporezivi iznos koji je predmetom oporezivanja za PDV
        taxSubtotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency }; // Ukupan iznos poreza
        

        TaxCategoryType taxCategoryType1 = new TaxCategoryType
        {

            ID = new IDType { Value = "E" },
            Percent = new PercentType1 { Value = 0 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
            TaxScheme = new TaxSchemeType { ID = new IDType { Value = "VAT" }},
            TaxExemptionReason = taxExemptionReasonTypeArray
        };

        // This is the same category as taxCategoryType1 but without the reason. Both lines share
        // this one instance, so changing it changes both lines.
        TaxCategoryType taxCategoryType2 = new TaxCategoryType {

            ID = new IDType { Value = "E" },
            Percent = new PercentType1 { Value = 0 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
            TaxScheme = new TaxSchemeType { ID = new IDType { Value = "VAT" } },
        };

        taxSubtotalType.TaxCategory = taxCategoryType1;

        taxTotalType.TaxSubtotal = new TaxSubtotalType[]
        {
            taxSubtotalType
        };

        taxTotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency };

        invoice.TaxTotal = new TaxTotalType[]
        {
            taxTotalType
        };

        string quantityUnitCode = "C62"; // Kod
        List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

        // Element: ID
        // Element: InvoicedQuantity
        // Element: LineExtensionAmount : Neto iznos retka, količina*cijena. 
        // Element: Item : Element: SellersItemIdentification
        // Element: ClassifiedTaxCategory: Stopa, mogu postojati različite stope unutar dokumenta, 25% je u RH
        // Element: Name : Naziv artikla (ime/naziv robe ili proizvoda/usluge)
        // Element: Price: Element: PriceAmount
        // Element: AllowanceCharge: Logično okruzio sve sa AllowanceCharge i Price jer su na razini jednog artikla 
        invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "1" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 32, currencyID = currency },
            AllowanceCharge = new AllowanceChargeType[]
            {
                new AllowanceChargeType
                {
                    // The discount is on the first line only: 40 × 20% = 8, giving 32. It is not
                    // repeated inside Price here, and PriceAmount 32 is already the net price.
                    AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                    ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                    BaseAmount = new BaseAmountType { Value = 40, currencyID = currency },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = 20 },
                    Amount = new AmountType2 { Value = 8, currencyID = currency }
                }
            },

            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 32, currencyID = currency },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla1" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                                  taxCategoryType2
                },
                Name = new NameType1 { Value = "Artikal 1" },
            }
        };

        invoiceLineTypeList.Add(invoiceLineType);

        invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "2" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 50, currencyID = currency },

            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 50, currencyID = currency },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla2" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                    taxCategoryType2
                },
                Name = new NameType1 { Value = "Artikal 2" },
            }
        };
        invoiceLineTypeList.Add(invoiceLineType);



        invoice.InvoiceLine = invoiceLineTypeList.ToArray();

        XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();

        nameSpace.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
        nameSpace.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
        nameSpace.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

        using (MemoryStream memoryStream = new MemoryStream())
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(InvoiceType));
            xmlSerializer.Serialize(memoryStream, invoice, nameSpace);

            memoryStream.Position = 0;

            XmlDocument doc = new XmlDocument();
            doc.Load(memoryStream);

            com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl factoryImpl = new com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl();

            //sign the document with eracun-signature-1.1.0-jar-with-dependencies.jar
            UBLSigner ublSigner = new UBLSigner(clientCertificatePath, clientCertificatePassword, "Invoice");
            byte[] signedUblInvoice = ublSigner.signUBLDocument(memoryStream.ToArray());

            // The signed bytes are parsed back as UTF-8 text. If they are not well-formed XML,
            // LoadXml throws before the return. Nothing built here changes the returned array.
            XmlDocument XMLDoc = new XmlDocument();
            string str = System.Text.Encoding.UTF8.GetString(signedUblInvoice);
            XMLDoc.LoadXml(str);

           return signedUblInvoice;
        }
    }
    /**
   * Metoda getSignedInvoiceReverseCharge - Potpisani UBL 2.1 racun (prijenos porezne obveze).
   * Svi elementi retka, osim ID, su dodatni elementi. 
   * Ovisno o korištenju, mogu se pojaviti više puta.
   *
   * @return potpisani UBL 2.1 racun.
   */
    public byte[] getSignedInvoiceReverseCharge()
    {
        InvoiceType invoice = new InvoiceType();

        // Element: ID: Racun, različiti tipovi dokumenata imaju različite identifikacijske sheme.
        IDType id = new IDType();
        id.Value = Guid.NewGuid().ToString();

        invoice.ID = id;

        // Element: IssueDate: Datum i vrijeme izdavanja
        IssueDateType issueDate = new IssueDateType();
        issueDate.Value = DateTime.Now;

        invoice.IssueDate = issueDate;

        // Element: InvoiceTypeCode: Vrsta dokumenta
        InvoiceTypeCodeType invoiceTypeCode = new InvoiceTypeCodeType();
        invoiceTypeCode.Value = "380";

        invoice.InvoiceTypeCode = invoiceTypeCode;

        //Element: DueDate
        DueDateType dueDate = new DueDateType();
        dueDate.Value = DateTime.Now;

        invoice.DueDate = dueDate;

        // Element : DocumentCurrencyCode 
        DocumentCurrencyCodeType documentCurrencyCode = new DocumentCurrencyCodeType();
        documentCurrencyCode.Value = "HRK";

        invoice.DocumentCurrencyCode = documentCurrencyCode;

        // Element: InvoicePeriod
        // Element: Description
        DescriptionCodeType descriptionCode = new DescriptionCodeType();
        descriptionCode.Value = "3";


        PeriodType period = new PeriodType()
        {
            DescriptionCode = new DescriptionCodeType[]
            {
                descriptionCode
            },
            StartDate = new StartDateType { Value = DateTime.Now },
            EndDate = new EndDateType { Value = DateTime.Now },
        };

        invoice.InvoicePeriod = new PeriodType[] { period };

        // Element: PaymentTerms
        PaymentTermsType paymentTerms = new PaymentTermsType();

        paymentTerms.Note = new NoteType[]
        {
            new NoteType {Value = "Molimo vas račun uplatiti do navedenog datuma."},
            new NoteType {Value ="Nakon valute plaćanja zadržavamo pravo zaračunavanja zakonskih zateznih kamata."},

        };

        // Element: Note slobodni tekst

        NoteType noteIzravno = new NoteType();
        noteIzravno.Value = "Napomena na računu";

        invoice.Note = new NoteType[]
            {
                noteIzravno,
                new NoteType {Value = "Oznaka operatera: Blagajnik1"},
                new NoteType {Value = "Vrijeme izdavanja: 15:02:23"},
                new NoteType {Value = "Odgovorna osoba: Ivo Ivić"}
            };



        // Element: ProfileID : Mozda je moguce koristiti i "schemeAgency" da se definira profil. 
        // koristiti default settings za profile: schemeAgencyID="AgencyIdentifier" schemeAgencyName="AgencyName" schemeVersionID="2.1"
        ProfileIDType profileId = new ProfileIDType();
        profileId.Value = "Profile1";

        invoice.ProfileID = profileId;

        // Element: CustomizationID : Naznačavanje implementacije jezgre. Definira set pravila i semantičko značenje podataka unutar dokumenta koristeći UBL sheme. 
        CustomizationIDType customizationId = new CustomizationIDType();
        customizationId.Value = "urn:cen.eu:en16931:2017";

        invoice.CustomizationID = customizationId;

        Boolean exampleOnlyOfApi = false;
        // Element: BillingReference : Referenca na druge fakture.
        // INFO: Kod bi se trebao koristiti kada se izdaje ispravak, prenhodni racun, dospjeli racun, racun trazenja (za potrebe programera). 
        if (exampleOnlyOfApi)
        {
            BillingReferenceType billingReference = new BillingReferenceType();

            IDType idKorig = new IDType();
            idKorig.Value = "1/P001/1";

            IssueDateType issueDateKorig = new IssueDateType();
            issueDateKorig.Value = DateTime.Now;

            DocumentReferenceType documentReferenceType = new DocumentReferenceType
            {
                ID = idKorig,
                IssueDate = issueDateKorig,
            };

            billingReference.InvoiceDocumentReference = documentReferenceType;

            invoice.BillingReference = new BillingReferenceType[] { billingReference };
        }

        //Variable:
        String currency = "HRK";

        // Element: TaxScheme - FRE
        TaxSchemeType taxSchemeTypeFRE = new TaxSchemeType
        {
            ID = new IDType { Value = "FRE" },
        };

        // Element: TaxScheme - PDV: "VAT"
        TaxSchemeType taxSchemeTypeVAT = new TaxSchemeType
        {
            ID = new IDType { Value = "VAT" },
            TaxTypeCode = new TaxTypeCodeType { Value = "S" }
        };

        // Element: AccountingSupplierParty
        // Element: PartyIdentification : Oznaka partnera 
        SupplierPartyType supplierPartyType = new SupplierPartyType();

        PartyLegalEntityType partyLegalEntityS = new PartyLegalEntityType { CompanyLegalForm = new CompanyLegalFormType { Value = "Lumora doo upisan je u trgovačkom sudu u" } };

        // The legal-entity CompanyID is HR-prefixed here, unlike the non-VAT method. The VAT tax
        // scheme below uses the same HR number.
        CompanyIDType companyIdSpec = new CompanyIDType { Value = "HR84124662289" };

        partyLegalEntityS.CompanyID = companyIdSpec;
        partyLegalEntityS.RegistrationName = new RegistrationNameType { Value = "Lumora d.o.o" };

        supplierPartyType.Party = new PartyType();
        supplierPartyType.Party.PartyIdentification = new PartyIdentificationType[]
        {
            new PartyIdentificationType()
            {
                ID = new IDType{Value="9934:84124662289"},
            }
        };
        supplierPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[]
            {
                partyLegalEntityS
            };
        supplierPartyType.Party.PartyName = new PartyNameType[]
         {
                new PartyNameType { Name = new NameType1 { Value = "naziv"}}
         };
        supplierPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[]
        {
                new PartyTaxSchemeType
                {
                    // The seller is in the VAT scheme, which is the condition for issuing a
                    // reverse-charge invoice instead of an E invoice.
                    CompanyID = new CompanyIDType { Value = "HR84124662289"}, TaxScheme = taxSchemeTypeVAT,

               }};
        supplierPartyType.Party.EndpointID = new EndpointIDType { Value = "84124662289", schemeID = "9934" };

        var streetName = new StreetNameType { Value = "Ulica 22" };
        var cbcCountry = new CountryType
        {
            IdentificationCode = new IdentificationCodeType { Value = "HR" }
        };

        var cbcCityName = new CityNameType { Value = "Primjerovo" };
        var cbcPostalZone = new PostalZoneType { Value = "12345" };

        supplierPartyType.Party.PostalAddress = new AddressType() { StreetName = streetName, Country = cbcCountry, CityName = cbcCityName, PostalZone = cbcPostalZone};
        invoice.AccountingSupplierParty = supplierPartyType;

        // Element: AccountingCustomerParty
        CustomerPartyType customerPartyType = new CustomerPartyType();


        // Specificiranje grupe stranke
        PartyLegalEntityType partyLegalEntityType = new PartyLegalEntityType();

        partyLegalEntityType.RegistrationName = new RegistrationNameType { Value = "Fina d.d." };
        partyLegalEntityType.CompanyID = new CompanyIDType { Value = "85821130368" };

        customerPartyType.Party = new PartyType();
        customerPartyType.Party.PartyIdentification = new PartyIdentificationType[]
        {
            new PartyIdentificationType()
            {
                ID= new IDType{Value="9934:85821130368"}
            }
        };
        customerPartyType.Party.PartyLegalEntity = new PartyLegalEntityType[]
        {
            partyLegalEntityType
        };

        customerPartyType.Party.PartyName = new PartyNameType[]
        {
            new PartyNameType(){Name = new NameType1 {Value = "Firma " } }
        };

        PartyTaxSchemeType partyTaxSchemeType = new PartyTaxSchemeType { CompanyID = new CompanyIDType { Value = "HR85821130368" }, TaxScheme = taxSchemeTypeVAT };
        customerPartyType.Party.PartyTaxScheme = new PartyTaxSchemeType[] { partyTaxSchemeType };

        StreetNameType streetNameCus = new StreetNameType { Value = "Ulica 22" };
        CountryType cbcCountryCus = new CountryType { IdentificationCode = new IdentificationCodeType { Value = "HR" } };
        CityNameType cbcCityNameCus = new CityNameType { Value = "Primjerovo" };
        PostalZoneType cbcPostalZoneCus = new PostalZoneType { Value = "12345" };


        customerPartyType.Party.PostalAddress = new AddressType() { Country = cbcCountryCus, CityName = cbcCityNameCus, StreetName = streetNameCus, PostalZone = cbcPostalZoneCus };


        customerPartyType.Party.EndpointID = new EndpointIDType { Value = "85821130368", schemeID = "9934" };
        invoice.AccountingCustomerParty = customerPartyType;



        // Element: PaymentMeans 
        // Element: PaymentMeansCode 
        // Element: Note 
        PaymentMeansType paymentMeansType = new PaymentMeansType();

        paymentMeansType.InstructionNote = new InstructionNoteType[]
        {
            new InstructionNoteType { Value = "VIRMAN"}
        };

        paymentMeansType.PaymentMeansCode = new PaymentMeansCodeType { Value = "42" };

        // Element: PayeeFinancialAccount
        paymentMeansType.PayeeFinancialAccount = new FinancialAccountType
        {
            ID = new IDType { Value = "IBAN: HR6724020061100587926" },
            Name = new NameType1 { Value = "Žiro račun" },
            FinancialInstitutionBranch = new BranchType { ID = new IDType { Value = "SWIFT/BUIC:" } }
        };

        paymentMeansType.PaymentID = new PaymentIDType[]
        {
            new PaymentIDType{Value="HR00 001-1918"}
        };
        invoice.PaymentMeans = new PaymentMeansType[]
        {
            paymentMeansType
        };

        PaymentTermsType paymentTermsType = new PaymentTermsType();

        invoice.PaymentTerms = new PaymentTermsType[]
        {
            paymentTermsType
        };

        // Element: InvoiceLine : grupiranje informacija specifičnih za retke računa

        InvoiceLineType invoiceLineType;

        MonetaryTotalType monetaryTotalType = new MonetaryTotalType();



        // 32 + 50 = 82 net. Under reverse charge no tax is added, so inclusive and payable are
        // also 82.
        monetaryTotalType.LineExtensionAmount = new LineExtensionAmountType { Value = 82, currencyID = currency }; // Ukupan iznos računa bez PDV-a
        monetaryTotalType.AllowanceTotalAmount = new AllowanceTotalAmountType { Value = 0, currencyID = currency }; // Ukupan iznos dodataka i popusta iskazan na razini računa (Dodaci se zbrajaju, a popusti oduzimaju)
        monetaryTotalType.TaxExclusiveAmount = new TaxExclusiveAmountType { Value = 82, currencyID = currency }; // Ukupan iznos za plaćanje bez PDV-a
        monetaryTotalType.TaxInclusiveAmount = new TaxInclusiveAmountType { Value = 82, currencyID = currency }; // Ukupan iznos s PDV-om
        monetaryTotalType.PrepaidAmount = new PrepaidAmountType { Value = 0, currencyID = currency }; // Ukupan iznos predujma/akontacije (VEĆ PLAĆENO)
        monetaryTotalType.PayableAmount = new PayableAmountType { Value = 82, currencyID = currency }; // Ukupan iznos za plaćanje
        invoice.LegalMonetaryTotal = monetaryTotalType;



        //setting up the exception reason
        TaxExemptionReasonType[] taxExemptionReasonTypeArray = new TaxExemptionReasonType[1]; //iznad stavka računa, tj. kod svakog “Rekapitualcija” u “glavi računa”
        taxExemptionReasonTypeArray[0] = new TaxExemptionReasonType();
        // The exemption reason is the text a reverse-charge category has to carry. It is set only
        // on the document-level category.
        taxExemptionReasonTypeArray[0].Value = "Prijenos porezne obveze temeljem članka ";


        // Zero tax under AE. The buyer accounts for the VAT, so the seller reports 0 in both the
        // subtotal and the total.
        decimal total_amount = 0;

        TaxTotalType taxTotalType = new TaxTotalType();

        TaxSubtotalType taxSubtotalType = new TaxSubtotalType();

        taxSubtotalType.TaxableAmount = new TaxableAmountType { Value = 82, currencyID = currency }; // Ukupan oporezivi iznos koji je predmetom oporezivanja za PDV
        taxSubtotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency }; // Ukupan iznos poreza


        TaxCategoryType taxCategoryType1 = new TaxCategoryType
        {

            ID = new IDType { Value = "AE" },
            Percent = new PercentType1 { Value = 0 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
            TaxScheme = new TaxSchemeType { ID = new IDType { Value = "VAT" } },
            TaxExemptionReason = taxExemptionReasonTypeArray
        };

        // This is the reason-free AE category shared by both lines. It must keep the same ID and
        // percent as the subtotal category, otherwise the lines would not fall under that
        // subtotal.
        TaxCategoryType taxCategoryType2 = new TaxCategoryType
        {

            ID = new IDType { Value = "AE" },
            Percent = new PercentType1 { Value = 0 }, // Stopa, mogu postojati različite stope unutar dokumenta, U PDV: Stopa koja se primjenjuje, mi koristimo stope PDV-a u iznosu 25%, 13% ili 5%
            TaxScheme = new TaxSchemeType { ID = new IDType { Value = "VAT" } },
        };

        taxSubtotalType.TaxCategory = taxCategoryType1;

        taxTotalType.TaxSubtotal = new TaxSubtotalType[]
        {
            taxSubtotalType
        };

        taxTotalType.TaxAmount = new TaxAmountType { Value = total_amount, currencyID = currency };

        invoice.TaxTotal = new TaxTotalType[]
        {
            taxTotalType
        };

        string quantityUnitCode = "C62"; // Kod
        List<InvoiceLineType> invoiceLineTypeList = new List<InvoiceLineType>();

        // Element: ID
        // Element: InvoicedQuantity
        // Element: LineExtensionAmount : Neto iznos retka, količina*cijena. 
        // Element: Item : Element: SellersItemIdentification
        // Element: ClassifiedTaxCategory: Stopa, mogu postojati različite stope unutar dokumenta, 25% je u RH
        // Element: Name : Naziv artikla (ime/naziv robe ili proizvoda/usluge)
        // Element: Price: Element: PriceAmount
        // Element: AllowanceCharge: Logično okruzio sve sa AllowanceCharge i Price jer su na razini jednog artikla 
        invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "1" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 32, currencyID = currency },
            AllowanceCharge = new AllowanceChargeType[]
            {
                new AllowanceChargeType
                {
                    AllowanceChargeReason = new AllowanceChargeReasonType[] { new AllowanceChargeReasonType { Value = "Popust na stavku" }}, // Razlog
                    ChargeIndicator = new ChargeIndicatorType { Value = false }, // Pokazatelj obračuna naboja
                    BaseAmount = new BaseAmountType { Value = 40, currencyID = currency },
                    MultiplierFactorNumeric = new MultiplierFactorNumericType { Value = 20 },
                    Amount = new AmountType2 { Value = 8, currencyID = currency }
                }
            },
            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 32, currencyID = currency },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla1" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                                  taxCategoryType2
                },
                Name = new NameType1 { Value = "Artikal 1" }
            }
        };

        invoiceLineTypeList.Add(invoiceLineType);

        invoiceLineType = new InvoiceLineType
        {
            ID = new IDType { Value = "2" },
            InvoicedQuantity = new InvoicedQuantityType { Value = 1, unitCode = quantityUnitCode },
            LineExtensionAmount = new LineExtensionAmountType { Value = 50, currencyID = currency },
            Price = new PriceType
            {
                PriceAmount = new PriceAmountType { Value = 50, currencyID = currency },
                BaseQuantity = new BaseQuantityType { unitCode = quantityUnitCode, Value = 1 }
            }, // Jedinična cijena
            Item = new ItemType()
            {
                SellersItemIdentification = new ItemIdentificationType
                {
                    ID = new IDType { Value = "Šifra artikla2" }
                },
                ClassifiedTaxCategory = new TaxCategoryType[]
                {
                                  taxCategoryType2
                },    
                Name = new NameType1 { Value = "Artikal 2" },
            }
        };
        invoiceLineTypeList.Add(invoiceLineType);



        invoice.InvoiceLine = invoiceLineTypeList.ToArray();

        XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();

        nameSpace.Add("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
        nameSpace.Add("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
        nameSpace.Add("ext", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");

        using (MemoryStream memoryStream = new MemoryStream())
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(InvoiceType));
            xmlSerializer.Serialize(memoryStream, invoice, nameSpace);

            memoryStream.Position = 0;

            XmlDocument doc = new XmlDocument();
            doc.Load(memoryStream);

            com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl factoryImpl = new com.sun.org.apache.xalan.@internal.xsltc.trax.TransformerFactoryImpl();

            //sign the document with eracun-signature-1.1.0-jar-with-dependencies.jar
            UBLSigner ublSigner = new UBLSigner(clientCertificatePath, clientCertificatePassword, "Invoice");
            // The same flow as the other methods: the unsigned serializer bytes are signed, and
            // the parsing that follows only checks that the result loads as XML.
            byte[] signedUblInvoice = ublSigner.signUBLDocument(memoryStream.ToArray());

            XmlDocument XMLDoc = new XmlDocument();
            string str = System.Text.Encoding.UTF8.GetString(signedUblInvoice);
            XMLDoc.LoadXml(str);

            return signedUblInvoice;
        }
    }

    /**
     * Pretvara XmlDocument u formatirani (uvučeni) String
     * @param doc
     * @return
     */
    public static String ToIndentedString(XmlDocument doc)
    {
        StringWriter sw = new StringWriter(new StringBuilder());
        XmlTextWriter xtw = new XmlTextWriter(sw);

        // Indentation is whitespace only. Printing a signed document this way is for display,
        // because the whitespace changes the bytes that the signature covers.
        xtw.Formatting = System.Xml.Formatting.Indented;

        doc.Save(xtw);

        return sw.ToString();

    }
    }
}
