/*
 * The tests sign each sample invoice, check that the signature verifies with the test certificate,
 * and read back selected values and the root element order with XPath. A separate test covers
 * ToIndentedString, and another shows that certificate errors are deferred until the first signing
 * call. LoadVerified must run before Text or Count, because it sets the namespace manager they
 * use.
 */
using eRacun.XML;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;

public class CreateInvoiceXMLTests
{
    /// <summary>
    /// The certificate file is read from the test output folder, so it must be copied there at
    /// build.
    /// </summary>
    static readonly string certificatePath = Path.Combine(AppContext.BaseDirectory, "demo-client.p12");
    const string password = "demo1234";

    /// <summary>
    /// xUnit builds a new class instance for each test, so this object and ns are never shared
    /// between tests.
    /// </summary>
    readonly CreateInvoiceXML createInvoiceXML = new CreateInvoiceXML(certificatePath, password);
    /// <summary>
    /// This stays null until LoadVerified assigns it. Text and Count need it.
    /// </summary>
    XmlNamespaceManager ns;

    // Loads the signed invoice, checks that its signature verifies with the demo certificate and
    // keeps the namespace prefixes for the XPath queries below.
    XmlDocument LoadVerified(byte[] signed)
    {
        // PreserveWhitespace must match how the signer loaded the document. Otherwise the
        // canonical bytes differ and the digest check fails.
        XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
        doc.LoadXml(System.Text.Encoding.UTF8.GetString(signed));
        ns = new XmlNamespaceManager(doc.NameTable);
        ns.AddNamespace("inv", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2");
        ns.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
        ns.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
        ns.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);

        SignedXml signedXml = new SignedXml(doc);
        // *[1] is the root's first child, the UBLExtensions block the signer prepended, and //
        // finds the ds:Signature nested inside it.
        signedXml.LoadXml((XmlElement)doc.SelectSingleNode("/inv:Invoice/*[1]//ds:Signature", ns));
        using X509Certificate2 certificate = X509CertificateLoader.LoadPkcs12FromFile(certificatePath, password);
        // Passing true checks only the signature value against this certificate's key and skips
        // chain validation, so an untrusted test certificate still passes.
        Assert.True(signedXml.CheckSignature(certificate, true));
        return doc;
    }

    /// <summary>
    /// Text returns null when nothing matches, so a missing element shows up as an assertion
    /// mismatch rather than an exception.
    /// </summary>
    string Text(XmlDocument doc, string xpath) => doc.SelectSingleNode("/inv:Invoice/" + xpath, ns)?.InnerText;

    int Count(XmlDocument doc, string xpath) => doc.SelectNodes("/inv:Invoice/" + xpath, ns).Count;

    [Fact]
    public void getSignedInvoice_SignsStandardVatInvoiceInUblOrder()
    {
        XmlDocument doc = LoadVerified(createInvoiceXML.getSignedInvoice());

        Assert.Equal("S", Text(doc, "cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:ID"));
        Assert.Equal("25", Text(doc, "cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:Percent"));
        // The assertions agree with each other: 80 payable minus 16 tax leaves 64, and 16 / 64 =
        // 0.25, the 25 percent rate.
        Assert.Equal("16", Text(doc, "cac:TaxTotal/cbc:TaxAmount"));
        Assert.Equal("80", Text(doc, "cac:LegalMonetaryTotal/cbc:PayableAmount"));
        Assert.Equal(2, Count(doc, "cac:InvoiceLine"));
        Assert.Equal("2", Text(doc, "cbc:LineCountNumeric"));
        Assert.Matches(@"^\d{4}-\d{2}-\d{2}$", Text(doc, "cbc:IssueDate"));

        string[] expected =
        {
            "UBLExtensions", "CustomizationID", "ProfileID", "ID", "IssueDate", "DueDate", "InvoiceTypeCode",
            "Note", "Note", "Note", "Note", "DocumentCurrencyCode", "LineCountNumeric", "InvoicePeriod",
            "AccountingSupplierParty", "AccountingCustomerParty", "PaymentMeans", "TaxTotal",
            "LegalMonetaryTotal", "InvoiceLine", "InvoiceLine",
        };
        // Comparing local names in order confirms the signature block comes first and the rest
        // follows the declaration order of InvoiceType.
        Assert.Equal(expected, doc.DocumentElement.ChildNodes.OfType<XmlElement>().Select(e => e.LocalName));
    }

    [Fact]
    public void getSignedInvoiceFINAprimjerUPDVu_SignsCreditTransferWithReplacedInstructionNote()
    {
        XmlDocument doc = LoadVerified(createInvoiceXML.getSignedInvoiceFINAprimjerUPDVu());

        Assert.Equal("30", Text(doc, "cac:PaymentMeans/cbc:PaymentMeansCode"));
        Assert.Equal(1, Count(doc, "cac:PaymentMeans/cbc:InstructionNote"));
        Assert.Equal("Platiti do navedenog datuma!", Text(doc, "cac:PaymentMeans/cbc:InstructionNote"));
        Assert.Equal("HR00 001-1918", Text(doc, "cac:PaymentMeans/cbc:PaymentID"));
    }

    [Fact]
    public void getSignedInvoiceNijeUSustavu_SignsExemptInvoiceOfSellerOutsideVat()
    {
        XmlDocument doc = LoadVerified(createInvoiceXML.getSignedInvoiceNijeUSustavu());

        Assert.Equal("FRE", Text(doc, "cac:AccountingSupplierParty/cac:Party/cac:PartyTaxScheme/cac:TaxScheme/cbc:ID"));
        Assert.Equal("E", Text(doc, "cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:ID"));
        Assert.Equal("Nije u susutavu", Text(doc, "cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:TaxExemptionReason"));
        Assert.Equal("82", Text(doc, "cac:LegalMonetaryTotal/cbc:PayableAmount"));
    }

    [Fact]
    public void getSignedInvoiceReverseCharge_SignsReverseChargeInvoice()
    {
        XmlDocument doc = LoadVerified(createInvoiceXML.getSignedInvoiceReverseCharge());

        Assert.Equal("AE", Text(doc, "cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:ID"));
        Assert.StartsWith("Prijenos porezne obveze", Text(doc, "cac:TaxTotal/cac:TaxSubtotal/cac:TaxCategory/cbc:TaxExemptionReason"));
        Assert.Equal(2, Count(doc, "cac:InvoiceLine/cac:Item/cac:ClassifiedTaxCategory[cbc:ID='AE']"));
        Assert.Equal("82", Text(doc, "cac:LegalMonetaryTotal/cbc:PayableAmount"));
    }

    [Fact]
    public void ToIndentedString_WritesOneElementALineAndLoadsBack()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<a><b>1</b><c><d/></c></a>");

        string indented = CreateInvoiceXML.ToIndentedString(doc);

        // The expected lines fix the output format: two-space indentation, one element per line,
        // "<d />" with a space, and a utf-16 declaration.
        Assert.Equal(new[] { "<?xml version=\"1.0\" encoding=\"utf-16\"?>", "<a>", "  <b>1</b>", "  <c>", "    <d />", "  </c>", "</a>" }, indented.Split(Environment.NewLine));
        XmlDocument loaded = new XmlDocument();
        loaded.LoadXml(indented);
        // The indented text must load back to the same markup, since the indentation whitespace is
        // not preserved on load.
        Assert.Equal(doc.DocumentElement.OuterXml, loaded.DocumentElement.OuterXml);
    }

    [Fact]
    public void getSigned_CertificateErrorsThrowFromTheFirstCallNotTheConstructor()
    {
        // Neither constructor throws, because the certificate is loaded only when a signing method
        // runs.
        CreateInvoiceXML wrongPassword = new CreateInvoiceXML(certificatePath, "wrong");
        CreateInvoiceXML missingFile = new CreateInvoiceXML(Path.Combine(AppContext.BaseDirectory, "missing.p12"), password);

        Assert.ThrowsAny<CryptographicException>(() => wrongPassword.getSignedInvoice());
        // A missing file surfaces as a CryptographicException whose InnerException is the
        // FileNotFoundException.
        Assert.IsType<FileNotFoundException>(Assert.ThrowsAny<CryptographicException>(() => missingFile.getSignedInvoice()).InnerException);
    }
}
