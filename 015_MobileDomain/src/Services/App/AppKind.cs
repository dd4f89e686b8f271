/*
 * Lists the ten app kinds that ICurrentAppService can select; Trade is 0 and the default.
 */
namespace Mobile.Domain.Services.App
{
    public enum AppKind
    {
        Trade,
        Copy,
        Chat,
        Blotter,
        FundsManagement,
        Algos,
        Bots,
        Indicators,
        MetaQuotes,
        WallStreetBot
    }
}
