/*
 * XML-mapped event details: a name, a description and two logo fields.
 */
using System.Xml.Serialization;

namespace DataUtils.LoaderTClasses
{
    [XmlRoot(IsNullable = false)]
    public class LoaderEventDetails
    {
        public string name;
        public string description;
        public string logo;
        public string logoUrl;
    }
}
