/*
 * Converts storage-side team, position and notification entities into domain objects through
 * stateless extension methods. ToTeam copies scalar fields, maps integer codes onto enums and
 * builds the member list through ToMembers, which runs ten fixed member slots through CreateMember
 * and drops empty ones. The two ToPosition overloads turn flat longitude, latitude and altitude
 * fields into GPSposition objects and convert timestamps to UTC. ToNotification differs from the
 * others: it never returns null and fills defaults instead.
 */
using AzureTableRestAccess.Entities;
using DataUtils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace AzureTableRestAccess.DataTransform
{
    /// <summary>
    /// Extension methods for conversion from server object to domain object
    /// </summary>
    public static class ObjectConverters
    {
        #region Public Methods

        /// <summary>
        /// Converts the <see cref="TeamDataEx"/> object to <see cref="TeamData"/> object.
        /// </summary>
        /// <param name="td">The <see cref="TeamDataEx"/> object to convert.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static TeamData ToTeam(this TeamDataEx td)
        {
            // A null entity gives a null result instead of an exception, so callers can convert
            // lookups that found nothing without checking first.
            if (td == null)
            {
                return null;
            }

            // The enum casts do not validate, so an integer with no named member becomes an
            // unnamed enum value. Visibility has only two outcomes and comes from the Public flag.
            // Members is filled last through ToMembers, which needs the non-null entity checked
            // above.
            return new TeamData()
            {
                teamId = (ushort)td.TeamId,
                description = td.Description,
                image = td.Image,
                startNumber = td.StartNumber,
                name = td.Name,
                country = td.CountryShort,
                link = td.Link,
                iconImage = td.IconImage,
                phoneNumber = td.PhoneNumber,
                positioningType = (TeamPositioningType)td.PositioningType,
                pushPinType = (PushpinType)td.PushPinType,
                visibility = td.Public ? VisibilityType.Public : VisibilityType.NonPublic,
                category = new Category() { name = td.CategoryName, cat = (CategoryEnum)td.CategoryType },
                members = td.ToMembers()
            };
        }

        /// <summary>
        /// Converts the <see cref="TeamDataEx"/> object to List of <see cref="Member"/> object.
        /// </summary>
        /// <param name="td">The <see cref="TeamDataEx"/> object to convert.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static List<Member> ToMembers(this TeamDataEx td)
        {
            // Each of the ten slots goes through CreateMember, which returns null for an empty
            // name, and the Where removes those nulls while keeping slot order. For example, if
            // slots 1 and 3 have names and all the others are empty, the list holds two members,
            // slot 1 then slot 3. This method does not check td for null itself.
            return (new[] {
                                        CreateMember(td.Member1Name, td.Member1CountryShort, td.Member1Age),
                                        CreateMember(td.Member2Name, td.Member2CountryShort, td.Member2Age),
                                        CreateMember(td.Member3Name, td.Member3CountryShort, td.Member3Age),
                                        CreateMember(td.Member4Name, td.Member4CountryShort, td.Member4Age),
                                        CreateMember(td.Member5Name, td.Member5CountryShort, td.Member5Age),
                                        CreateMember(td.Member6Name, td.Member6CountryShort, td.Member6Age),
                                        CreateMember(td.Member7Name, td.Member7CountryShort, td.Member7Age),
                                        CreateMember(td.Member8Name, td.Member8CountryShort, td.Member8Age),
                                        CreateMember(td.Member9Name, td.Member9CountryShort, td.Member9Age),
                                        CreateMember(td.Member10Name, td.Member10CountryShort, td.Member10Age)
                                    }).Where(t => t != null).ToList();
        }

        /// <summary>
        /// Converts the <see cref="TeamPosition"/> object to <see cref="TeamUpdate"/> object.
        /// </summary>
        /// <param name="pos">The <see cref="TeamPosition"/> object to convert.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static TeamUpdate ToPosition(this TeamPosition pos)
        {
            if (pos == null)
            {
                return null;
            }

            // Longitude comes first in each GPSposition, then latitude, then altitude.
            // estimatedPositions always starts as an empty list because the entity has nothing to
            // fill it from. ToUniversalTime leaves a value of Utc kind unchanged but treats Local
            // or Unspecified kinds as local time and shifts them.
            return new TeamUpdate
            {
                teamId = (ushort)pos.TeamId,
                status = (TrackerStatusEnum)pos.Status,
                RawPosition = new GPSposition(pos.RawPositionLon,
                                              pos.RawPositionLat,
                                              pos.RawPositionAlt),
                positionOnRoute = new GPSposition(pos.PositionOnRouteLon,
                                                   pos.PositionOnRouteLat,
                                                   pos.PositionOnRouteAlt),
                estimatedPositions = new List<GPSposition>(),

                GPSTimeUTC = pos.GpsTimeUtc.ToUniversalTime(),
                speed = pos.Speed,
                batteryStatus = pos.BatteryStatus,
                rank = pos.Rank,
                distance = pos.Distance,
                distanceLeft = pos.DistanceLeft,
                toNextTeam = pos.ToNextTeam,
                toPrevTeam = pos.ToPrevTeam,
                timeToNextTeam = pos.TimeToNextTeam,
                timeToPrevTeam = pos.TimeToPrevTeam,
                distanceToNextTS = pos.DistanceToNextTs,
                timeToNextTS = pos.TimeToNextTs,
            };
        }

        /// <summary>
        /// Converts the <see cref="TeamPositionV2"/> object to <see cref="TeamUpdateV2"/> object.
        /// </summary>
        /// <param name="pos">The <see cref="TeamPositionV2"/> object to convert.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static DomObjects.TeamUpdateV2 ToPosition(this TeamPositionV2 pos)
        {
            if (pos == null)
            {
                return null;
            }

            // The corrected coordinates fill PositionOnRoute. The numeric status is cast straight
            // to TrackableState without a range check. All three timestamps go through
            // ToUniversalTime, so their DateTimeKind decides whether they get shifted.
            return new DomObjects.TeamUpdateV2
            {
                TeamId = (ushort)pos.TrackableObjectId,
                Status = (DomObjects.TrackableState)pos.Status,
                RawPosition = new GPSposition(pos.RawPositionLon,
                                                          pos.RawPositionLat,
                                                          pos.RawPositionAlt),
                PositionOnRoute = new GPSposition(pos.CorrectedPositionLon,
                                                   pos.CorrectedPositionLat,
                                                   pos.CorrectedPositionAlt),

                GpsTimeUtc = pos.GpsTimeUtc.ToUniversalTime(),
                Speed = pos.Speed,
                BatteryPercentage = pos.BatteryPercentage,
                Rank = pos.Rank,
                Distance = pos.Distance,
                DistanceLeft = pos.DistanceLeft,
                ToNextTeam = pos.ToNextTeam,
                ToPrevTeam = pos.ToPrevTeam,
                DistanceToNextTs = pos.DistanceToNextTs,

                TimeStamp = pos.TimeStamp.ToUniversalTime(),
                LastNotificationTime = pos.LastNotificationOrIncidentsTimeStamp.ToUniversalTime()
            };
        }

        /// <summary>
        /// Converts the <see cref="NotificationIncident"/> object to <see cref="Notification"/> object.
        /// </summary>
        /// <param name="inc">The <see cref="NotificationIncident"/> object to convert.</param>
        /// <returns></returns>
        [DebuggerStepThrough]
        public static DomObjects.Notification ToNotification(this NotificationIncident inc)
        {
            // Unlike the other converters, this one always returns an object. With a null incident
            // it gives TeamId 0, a default DateTime, empty text and SosIncident as the information
            // type. The type falls back to SosIncident whenever no value is available.
            return new DomObjects.Notification
            {
                TeamId = (ushort)(inc?.TrackableObjectId ?? 0),
                TimeStamp = inc?.TimeStamp ?? default(DateTime),
                Text = inc?.Text ?? string.Empty,
                Information = (DomObjects.InformationType)(inc?.IncidentOrNotificationType ?? (int)DomObjects.InformationType.SosIncident)
            };
        }

        /// <summary>
        /// Returns null for a null or empty name so that ToMembers can filter the slot out. A name
        /// made only of whitespace still produces a member.
        /// </summary>
        [DebuggerStepThrough]
        public static Member CreateMember(string name, string country, int? age)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // A missing country becomes an empty string and a missing age becomes 0, so a built
            // member never carries null for either.
            return new Member
            {
                name = name,
                country = country ?? "",
                Age = (age ?? 0)
            };
        }
        #endregion
    }
}
