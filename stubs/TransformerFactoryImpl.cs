// Stand-in for the Java runtime's XSLT transformer factory, which CreateInvoiceXML creates and
// never uses. It only lets that line run: a class with a public parameterless constructor.
namespace com.sun.org.apache.xalan.@internal.xsltc.trax
{
    public class TransformerFactoryImpl
    {
    }
}
