/*
 * Settable MCC, MNC, LAC and CellID values with an Update method.
 */
namespace Tracker.Interfaces
{
    public interface IGSMInfo
    {
        string MCC { get; set; }
        string MNC { get; set; }
        string LAC { get; set; }
        string CellID { get; set; }

        void Update();
    }
}
