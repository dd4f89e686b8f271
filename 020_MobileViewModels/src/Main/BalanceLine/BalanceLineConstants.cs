/*
 * Holds the shared DefaultValue string constant for balance line display.
 */
namespace Mobile.ViewModels.Main.BalanceLine
{
    public static class BalanceLineConstants
    {
        public const string DefaultValue = "";
    }
}
