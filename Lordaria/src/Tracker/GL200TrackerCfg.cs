namespace Tracker
{
    /// <summary>
    /// Address of the tracking back end the reports go to.
    /// </summary>
    public class GL200TrackerCfg
    {
        public static string ip;
        public static int port;
    }
}
