/*
 * Tracker device state: id, battery status, MCC, MNC, LAC, CellID and report name, alongside
 * Update, Start and Stop methods.
 */
using System;

namespace Tracker.Interfaces
{
    public interface IGL200DeviceInfo
    {
        string DeviceId { get; set; }
        short BatteryStatus { get; set; }

        string MCC { get; set; }
        string MNC { get; set; }
        string LAC { get; set; }
        string CellID { get; set; }

        String ReportName { get; set; }

        void Update();
        void Start();
        void Stop();
    }
}
