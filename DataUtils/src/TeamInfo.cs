/*
 * TeamInfo bundles one team's data, result and update records with a rank. The three-argument
 * constructor leaves rank at 0 until it is set.
 */
using AzureTableRestAccess;
using AzureTableRestAccess.DomObjects;


namespace DataUtils
{
    public class TeamInfo
    {
        public TeamData data { get; set; }
        public TeamResult result { get; set; }
        public TeamUpdate update { get; set; }

        public int rank { get; set; }

        public TeamInfo()
        {
        }

        public TeamInfo(TeamData _data, TeamResult _result, TeamUpdate _update)
        {
            data = _data;
            result = _result;
            update = _update;
        }
    }
}
