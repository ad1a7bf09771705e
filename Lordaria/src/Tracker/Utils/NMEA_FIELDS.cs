using Tracker.Interfaces;

namespace Tracker.Utils
{
    /// <summary>
    /// Field order of a GL200 report; the numeric value is the field position, starting at SN = 0,
    /// so inserting or reordering entries shifts every later index.
    /// </summary>
    public enum NMEA_FIELDS
    {
        SN = 0,							            //Protocol Headers
        AUTHORIZATION,					            //Command - '$'
        GPRMC_TIME,						            //UTC Time hh:mm:ss
        GPRMC_STATUS,					            //Status information – 'A':Data Valid / 'V':Data not Valid N/A
        GPRMC_LATITUDE,					            //Latitude - The same format as GPGGA
        GPRMC_LONGITUDE,				            //Longitude - The same format as GPGGA
        /// <summary>
        /// Speed from IGPSInfo is km/h and must be converted to knots for this field.
        /// </summary>
        GPRMC_SPEED,					            //Ground speed in knots (missing leading zeros will be added by the tracker GL200)
        GPRMC_TRACK_ANGLE,				            //Track angle in degrees (missing leading zeros will be added by the tracker GL200)
        GPRMC_FIX_DATE,					            //Fix Date : dd/mm/yy
        GPRMC_MAGNETIC_VARIATION,		            //Magnetic variation in degrees (zero)
        GPRMC_MODE_INDICATOR,			            //Mode indicator (N)
        /// <summary>
        /// Not a plain NMEA checksum: the GPS checksum is XORed with the tracker checksum.
        /// </summary>
        GPRMC_CHECKSUM,					            //Checksum (GPS checksum XOR-ed with tracker checksum)
        SIGNAL_STRENGTH,				            //GSM Signal Strength Indicator
        ALARM_MESSAGE,					            //Alarm / Event ID (see protocol spec)
        IMEI,							            //IMEI
        SATELITES,						            //Amount of satellites
        ALTITUDE,						            //Altitude above mean (sea) level
        VOLTAGE,						            //Power voltage
        IS_CHARGED,						            //Power Supply Status
        GPRS_STRING_LEN,				            //GPRS string length
        /// <summary>
        /// Sums every field except the protocol header and this checksum field itself.
        /// </summary>
        CHECKSUM,						            //Data checksum (sum without protocol header ($AVRMCSN) and the checksum itself)
        MCC,							            //MCC
        MNC,							            //MNC
        LAC, 							            //LAC
        CELL_ID,						            //CELL_ID
        /// <summary>
        /// Last field, so its value is the highest index in the enum.
        /// </summary>
        FIRMVARE_VER					            //Firmvare version
    }
}
