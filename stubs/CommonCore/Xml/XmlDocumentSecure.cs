// Stand-in for the common core's XmlDocumentSecure, which can't be had here: an XmlDocument that
// resolves no external entities.
namespace JaldeMex.Common.CommonCore.Xml
{
    using System.Xml;

    public class XmlDocumentSecure : XmlDocument
    {
        public XmlDocumentSecure()
        {
            XmlResolver = null;
        }
    }
}
