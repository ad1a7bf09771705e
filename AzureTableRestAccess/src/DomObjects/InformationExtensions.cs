/*
 * Classifies InformationType values for DataProvider. It keeps only reload commands among system
 * notifications and drops dispatcher-only incidents from team notifications.
 */
namespace AzureTableRestAccess.DomObjects
{
    public static class InformationExtensions
    {
        public static bool IsReloadCommand(this InformationType info)
        {
            return info == InformationType.NewRoutesConfigurationAvailableNotification ||
                   info == InformationType.NewTeamsConfigurationAvailableNotification;
        }

        public static bool IsDispatcherOnly(this InformationType info)
        {
            return info == InformationType.NoMovementIncident ||
                   info == InformationType.SosIncident;
        }
    }
}
