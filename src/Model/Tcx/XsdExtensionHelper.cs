/*
 * Turns an object into a standalone XmlElement. It serializes the object with XmlSerializer to a
 * string without an XML declaration, then parses that string into a new XmlDocument and returns
 * the root.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Dravadex.Model.Tcx
{
    internal static class XsdExtensionHelper
    {
        public static XmlElement Convert<TObj>(TObj obj)
        {
            var serializer = new XmlSerializer(typeof(TObj));
            var stringBuilder = new System.Text.StringBuilder();
            var settings = new XmlWriterSettings {OmitXmlDeclaration = true};
            var writer = XmlWriter.Create(stringBuilder, settings);
            serializer.Serialize(writer, obj);

            return ToXmlElement(stringBuilder.ToString());
        }

        public static XmlElement ToXmlElement(this string xml)
        {
            // A null XmlResolver stops the parser from loading external resources.
            var doc = new XmlDocument {XmlResolver = null};
            doc.LoadXml(xml);

            return doc.DocumentElement;
        }
    }
}
