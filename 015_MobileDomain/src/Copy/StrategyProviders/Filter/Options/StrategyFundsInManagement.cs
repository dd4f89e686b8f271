/*
 * Lists minimum managed-funds thresholds for filtering, from FromZero (the default, 0) up to
 * FromOneMillion (6).
 */
namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyFundsInManagement
    {
        FromZero,
        FromOneThousand,
        FromTenThousand,
        FromFiftyThousand,
        FromOneHundredThousand,
        FromFiveHundredThousand,
        FromOneMillion
    }
}
