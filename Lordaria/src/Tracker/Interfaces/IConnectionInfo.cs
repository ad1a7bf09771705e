/*
 * Sequence number and counts of sent bytes and packages, with a Reset.
 */
namespace Tracker.Interfaces
{
    public interface IConnectionInfo
    {
        int SequenceNumber { get; }

        long SentBytes { get; }

        long SentPackages { get; }
        
        void Reset();
    }
}
