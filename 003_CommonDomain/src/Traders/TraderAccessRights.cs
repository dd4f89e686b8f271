/*
 * Lists a trader's access levels, which symbol status parameters read.
 */
namespace Common.Domain.Traders
{
    public enum TraderAccessRights
    {
        FullAccess,
        CloseOnly,
        Closing,
        TradingDisabled,
        ReadOnly,
        LoginDisabled
    }
}
