/*
 * XML-mapped sponsor list with one shared media base URL; each sponsor has a name, a type, a URL
 * and one image or video media entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataUtils.LoaderTClasses
{
    [XmlRoot(IsNullable = false)]
    public class LoaderEventSponsors
    {
        public string mediaBaseUrl;
        public List<Sponsor> sponsorList;
    }

    [XmlRoot(IsNullable = false)]
    public class Sponsor
    {
        public string name;
        public SponsorType type;
        public string url;
        public Media media;
    }

    /// <summary>
    /// Separate from SponsorTypeEnum, which also has Strategic; this type has only Main and Normal.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public enum SponsorType
    {
        Main, Normal
    }

    [XmlRoot(IsNullable = false)]
    public class Media
    {
        public MediaType type;
        public string url;
    }

    [XmlRoot(IsNullable = false)]
    public enum MediaType
    {
        Image, Video
    }
}
