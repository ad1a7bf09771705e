/*
 * XML-mapped list of events, each a name with its config file name, plus one timestamp for the
 * whole list.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization.Json;
using System.Xml.Serialization;


namespace DataUtils.LoaderTClasses
{
    [XmlRoot(IsNullable = false)]
    public class LoaderEvents
    {
        public List<Event> Events;
        public DateTime timestamp;
    }

    [XmlRoot(IsNullable = false)]
    public class Event
    {
        public string name;
        public string configFile;
    }
}
