/*
 * Each signing method of CreateInvoiceXML runs in list order, and its bytes go to "<name>.xml" in
 * the output folder. The first result is then parsed again and printed indented.
 */
using eRacun.XML;
using System;
using System.IO;
using System.Text;
using System.Xml;

// Signs the four sample invoices with the given client certificate and writes them to a folder.
if (args.Length < 3)
{
    Console.WriteLine("usage: dotnet run --project example -- <certificate.p12> <password> <output folder>");
    Environment.ExitCode = 1;
    return;
}

// A wrong certificate path or password does not fail here; it throws from the first sign() call
// below.
CreateInvoiceXML createInvoiceXML = new CreateInvoiceXML(args[0], args[1]);
// If the folder already exists this does nothing, and WriteAllBytes replaces files of the same
// name.
Directory.CreateDirectory(args[2]);

var invoices = new (string name, Func<byte[]> sign)[]
{
    ("getSignedInvoice", createInvoiceXML.getSignedInvoice),
    ("getSignedInvoiceFINAprimjerUPDVu", createInvoiceXML.getSignedInvoiceFINAprimjerUPDVu),
    ("getSignedInvoiceNijeUSustavu", createInvoiceXML.getSignedInvoiceNijeUSustavu),
    ("getSignedInvoiceReverseCharge", createInvoiceXML.getSignedInvoiceReverseCharge),
};

byte[] first = null;
foreach (var (name, sign) in invoices)
{
    byte[] signedInvoice = sign();
    // ??= assigns only while first is still null, so the printout always shows the first invoice.
    first ??= signedInvoice;
    string path = Path.Combine(args[2], name + ".xml");
    File.WriteAllBytes(path, signedInvoice);
    Console.WriteLine($"{path}: {signedInvoice.Length} bytes");
}

XmlDocument doc = new XmlDocument();
doc.LoadXml(Encoding.UTF8.GetString(first));
Console.WriteLine(CreateInvoiceXML.ToIndentedString(doc));
