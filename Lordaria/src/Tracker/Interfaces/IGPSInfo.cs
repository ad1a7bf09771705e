/*
 * GPS fix data held as settable properties: position, time, speed, accuracy, azimuth, satellite
 * count, receiver status, fix date and the distance since the last timer tick. It has Update,
 * Start and Stop methods alongside them.
 */
using System;

namespace Tracker.Interfaces
{
    public interface IGPSInfo
    {
        Tracker.Utils.KMLPosition GPSPosition { get; set; }
        DateTime GPSTime { get; set; }

        double GPSSpeed { get; set; }                       //KM/H
        short GPSAccuracy { get; set; }                     //In meters

        short GPSAzimuth { get; set; }
        short GPSSatellites { get; set; }                    //Amount of satellites

        short GPSReceiverStatus { get; set; }               //GPGGAReceiverStatus.xxx
        DateTime GPSDateOfFix { get; set; }

        double Distance { get; set; }                       //Distance covered since last timer tick

        void Update();
        void Start();
        void Stop();
    }
}
