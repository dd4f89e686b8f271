/*
 * Result of a leverage request that carries a dynamic leverage, a single decimal leverage or an
 * error, one per constructor; the first two count as success.
 */
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Promises
{
  public class DynamicLeveragePromiseResult : PromiseResult
  {
    public DynamicLeveragePromiseResult(IDynamicLeverage dynamicLeverage) : base(true)
    {
      DynamicLeverage = dynamicLeverage;
    }

    public DynamicLeveragePromiseResult(decimal leverage) : base(true)
    {
      Leverage = leverage;
    }

    public DynamicLeveragePromiseResult(Error error) : base(false)
    {
      Error = error;
    }

    public IDynamicLeverage DynamicLeverage { get; }
    /// <summary>
    /// This is zero when the result was built from a dynamic leverage or an error.
    /// IsDynamicLeverageSupported tells the two success forms apart.
    /// </summary>
    public decimal Leverage { get; }
    public bool IsDynamicLeverageSupported => DynamicLeverage != null;
    public Error Error { get; }
  }
}
