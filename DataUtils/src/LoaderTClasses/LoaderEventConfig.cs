/*
 * XML-mapped configuration that lists, for each kind of event data, a file name and its timestamp.
 */
using System;
using DataUtils;
using System.Xml.Serialization;

namespace DataUtils.LoaderTClasses
{
    [XmlRoot(IsNullable = false)]
    public class LoaderEventConfig
    {
        public File details;
        public File route;
        public File sponsors;
        public File team;
	    public File teamUpdate;
        public File media;
    }

    [XmlRoot(IsNullable = true)]
    public class File
    {
        public string file;
        public DateTime timestamp;
    }
}
