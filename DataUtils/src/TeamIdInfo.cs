/*
 * Pairs a team id with a sequence number, which is zero unless the two-argument constructor sets
 * it.
 */
namespace DataUtils
{
    public class TeamIdInfo
    {
        public ushort TeamId { get; set; }
        public int SequenceNumber { get; set; }

        public TeamIdInfo(ushort teamId)
        {
            TeamId = teamId;
            SequenceNumber = 0;
        }

        public TeamIdInfo(ushort teamId, int sequenceNr)
            : this(teamId)
        {
            SequenceNumber = sequenceNr;
        }
    }
}
