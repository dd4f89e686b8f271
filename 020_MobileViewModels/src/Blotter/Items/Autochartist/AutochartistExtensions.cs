/*
 * Maps an autochartist's numeric Direction to a trade side: zero or positive gives Buy, negative
 * gives Sell. A null Direction yields no side, logs a warning and an error, and returns false.
 */
using Common.Domain;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Autochartist;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
  public static class AutochartistExtensions
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutochartistExtensions");

    public static bool TryToGetTradeSide(this IAutochartist autochartist, out TradeSide? tradeSide)
    {
      tradeSide = autochartist.Direction.HasValue
        ? (autochartist.Direction >= 0 ? TradeSide.Buy : TradeSide.Sell)
        : (TradeSide?)null;
      
      if (!tradeSide.HasValue)
      {
        _logger.Warn("Direction has unexpected value: " + autochartist.Direction.ToStringOrNullValue("<NULL>"));
        _logger.Error("Unexpected direction in autochartist");
      }

      return tradeSide.HasValue;
    }
  }
}
