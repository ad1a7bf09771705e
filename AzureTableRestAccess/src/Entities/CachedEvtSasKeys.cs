/*
 * Pairs an event id with its SasKeysV2; only the constructor sets them.
 */
namespace AzureTableRestAccess.Entities
{
    public class CachedEvtSasKeys
    {
        public CachedEvtSasKeys(int eventId, SasKeysV2 keys)
        {
            EventId = eventId;
            Keys = keys;
        }

        public int EventId { get; private set; }
        public SasKeysV2 Keys { get; private set; }
    }
}
