/*
 * Exposes five read-only output series, one property per line: TenkanSen, KijunSen, ChikouSpan,
 * SenkouSpanA and SenkouSpanB.
 */
namespace dorlaTor.API.Indicators
{
    public interface IchimokuKinkoHyo
    {
        IndicatorDataSeries TenkanSen { get; }

        IndicatorDataSeries KijunSen { get; }

        IndicatorDataSeries ChikouSpan { get; }

        IndicatorDataSeries SenkouSpanA { get; }

        IndicatorDataSeries SenkouSpanB { get; }
    }
}
