/*
 * Supplies the device fields that a GL200 tracker reads. The identifier, cell-network values and
 * report name are plain stored strings that a caller can overwrite; TrackingService, for example,
 * sets DeviceId from the saved configuration. The battery level is fixed, and Update, Start and
 * Stop do nothing.
 */
using Tracker.Interfaces;
using Tracker.Utils;
using Tracker;

namespace Lordaria
{
    public class AndroidDeviceInfoProvider : IGL200DeviceInfo
    {
        private string deviceId;
        private string mcc;
        private string mnc;
        private string lac;
        private string cellId;
        private string reportName;

        public AndroidDeviceInfoProvider() { deviceId = "000000000000000"; mcc = ""; mnc = ""; lac = ""; cellId = ""; reportName = "GTGEO"; }
        public string DeviceId { get { return deviceId; } set { deviceId = value; } }
        /// <summary>
        /// The battery reading is always the constant 50, and anything assigned to it is discarded,
        /// so reading it after a set still gives 50.
        /// </summary>
        public short BatteryStatus { get { return 50; } set { } }
        public string MCC { get { return mcc; } set { mcc = value; } }
        public string MNC { get { return mnc; } set { mnc = value; } }
        public string LAC { get { return lac; } set { lac = value; } }
        public string CellID { get { return cellId; } set { cellId = value; } }
        public string ReportName { get { return reportName; } set { reportName = value; } }

        public void Update() { }
        public void Start() { }
        public void Stop() { }
    }
}
