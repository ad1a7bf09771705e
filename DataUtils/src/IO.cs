/*
 * Declares enums for trackers, categories, events, sponsors, media, time and units, each marked
 * with XmlRoot for XML serialization. It also defines IOHelper, which stores a DateTime in a
 * binary stream as a UTC tick count. Write and ReadDateTime must be used as a pair, because each
 * writes or reads exactly one Int64.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DataUtils
{
    [XmlRoot(IsNullable = false)]
    public enum TrackerStatusEnum
    {
        Unknown,
        ReadyToGo,
        Running,
        Disqualified,
        Finished,
        NotUpToDate,
        DoesNotStart,
        DoesNotFinished,
        Offroad,
        Hidden,
        Finishing
    }

    [XmlRoot(IsNullable = false)]
    public enum CategoryEnum
    {
        Team,
        Official,
        Medic,
        MotoMarshall,
        Group
    }

    [XmlRoot(IsNullable = false)]
    public enum VisibilityType
    {
        Public,
        NonPublic
    }

    [XmlRoot(IsNullable = false)]
    public enum TeamPositioningType 
    {
        RawPosOnly,
        RawPosWithCalculations,
        OnRoute
    }

    [XmlRoot(IsNullable = false)]
    public enum Sex
    {
        Male,
        Female
    }

    [XmlRoot(IsNullable = false)]
    public enum EventTypeEnum
    {
        Cycling,
        Marathon,
        Chess,
        Competition,
    }

    [XmlRoot(IsNullable = false)]
    public enum EventStateEnum
    {
        Planned, Finished, Running, Cancelled
    }

    /// <summary>
    /// Each value is a distinct bit, so values can be combined with bitwise OR; no member has the
    /// value zero.
    /// </summary>
    [XmlRoot(IsNullable = false)]
    public enum DataAvailabilityEnum
    {
        Teams = 1,
        Route = 2,
        Results = 4,
        Messages = 8,
        Sponsors = 16
    }

    [XmlRoot(IsNullable = false)]
    public enum SponsorTypeEnum
    {
        Main, Normal, Strategic
    }

    [XmlRoot(IsNullable = false)]
    public enum MediaTypeEnum 
    {
        Image,
        Video
    }

    [XmlRoot(IsNullable = false)]
    public enum PushpinType
    {
        Number,
        Image
    }

    [XmlRoot(IsNullable = false)]
    public enum TimeKind
    {
        Local,
        EventLocal,
        UTC
    }

    [XmlRoot(IsNullable = false)]
    public enum EventRealDataTypeEnum
    {
        NewAdvertisement,
        ChangeOnRankingTable
    }

    [XmlRoot(IsNullable = false)]
    public enum TypeOfDataEnum
    {
        /// Aproksymowane dane (ledwo startują)
        Approximate,
        /// Dane estymowane
        Estimated,
        /// Prawdzie dane (po okresie stabilizacji)
        Official
    }

    [XmlRoot(IsNullable = false)]
    public enum FixPointType
    {
        TimeStation,
        Start,
        Finish,
        CheckPoint,
        HalfPoint,
        HealtPoint,
        StartFinish
    }

    [XmlRoot(IsNullable = false)]
    public enum UnitsEnum
    {
        Metric,
        Imperial
    }

    public class IOHelper
    {
        public static void Write(BinaryWriter br, DateTime date)
        {
            // ToUniversalTime converts Local and Unspecified values, treating Unspecified as
            // local, and leaves Utc values unchanged, so the stored ticks are UTC.
            br.Write(date.ToUniversalTime().Ticks);
        }

        public static DateTime ReadDateTime(BinaryReader br)
        {
            long ticks = br.ReadInt64();
            // Treats the ticks as UTC first; if construction throws, it tries Local and then
            // Unspecified, converting each to UTC, and any exception from the last attempt reaches
            // the caller.
            try
            {
                return new DateTime(ticks, DateTimeKind.Utc);
            }
            catch (Exception)
            { }

            try
            {
                return new DateTime(ticks, DateTimeKind.Local).ToUniversalTime();
            }
            catch (Exception)
            { }

            return new DateTime(ticks, DateTimeKind.Unspecified).ToUniversalTime();
        }
    }
}
