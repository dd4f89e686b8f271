/*
 * Creates a per-dependency source of optional expected margin from symbol, trading account,
 * stop-loss and size contexts.
 */
namespace Mobile.ViewModels.ValueSources.Profit
{
  using Common.Domain.Account;
  using Common.Domain.ValueSources;
  using Common.ViewModels.Symbols;
  using Domain.Context;

  public interface IExpectedMarginInDepositAssetValueSourceFactory
  {
    IValueSourcePerDependency<ExpectedMargin?> Create(
      ISymbolContext symbolContext,
      ITradingAccountInfo trader,
      IStopLossContext stopLossContext,
      ISizeContext sizeContext);
  }
}
