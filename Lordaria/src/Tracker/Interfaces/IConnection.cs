/*
 * Byte-sending connection that is opened, sent raw data and closed, and reports send counters.
 */
namespace Tracker.Interfaces
{
    public interface IConnection : IConnectionInfo
    {
        bool Open();
        void Close();
        int Send(byte[] data);
    }
}
