// Stand-in for the signing library that CreateInvoiceXML names (a Java jar run on .NET, which no
// registry serves). It signs a UBL document for real: an enveloped XML-DSig signature, RSA-SHA256
// with the client certificate's key, placed in the document's UBLExtensions.
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace hr.fina.eracun.signature
{
    public class UBLSigner
    {
        const string ext = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2";
        const string sig = "urn:oasis:names:specification:ubl:schema:xsd:CommonSignatureComponents-2";
        const string sac = "urn:oasis:names:specification:ubl:schema:xsd:SignatureAggregateComponents-2";

        X509Certificate2 certificate;
        string documentType;

        // The PKCS#12 file is loaded here, so a wrong path or password throws from the constructor.
        public UBLSigner(string certificatePath, string password, string documentType)
        {
            certificate = X509CertificateLoader.LoadPkcs12FromFile(certificatePath, password);
            this.documentType = documentType;
        }

        // Returns the signed document as UTF-8 bytes with no byte-order mark.
        public byte[] signUBLDocument(byte[] document)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(new MemoryStream(document));
            if (doc.DocumentElement.LocalName != documentType)
                throw new ArgumentException("The document's root element is not " + documentType + ".");

            XmlElement extensions = doc.CreateElement("ext", "UBLExtensions", ext);
            XmlElement information = (XmlElement)extensions
                .AppendChild(doc.CreateElement("ext", "UBLExtension", ext))
                .AppendChild(doc.CreateElement("ext", "ExtensionContent", ext))
                .AppendChild(doc.CreateElement("sig", "UBLDocumentSignatures", sig))
                .AppendChild(doc.CreateElement("sac", "SignatureInformation", sac));
            doc.DocumentElement.PrependChild(extensions);

            SignedXml signedXml = new SignedXml(doc) { SigningKey = certificate.GetRSAPrivateKey() };
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            Reference reference = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA256Url };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
            signedXml.ComputeSignature();
            information.AppendChild(doc.ImportNode(signedXml.GetXml(), true));

            return Encoding.UTF8.GetBytes(doc.OuterXml);
        }
    }
}
