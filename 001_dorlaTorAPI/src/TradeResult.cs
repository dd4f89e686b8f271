/*
 * Outcome of a trade action: a success flag, an optional error code and the position or pending
 * order involved, all read-only outside the class. The internal constructors derive success from
 * whether an error code is present, and Empty is one shared success with nothing attached.
 * ToString lists success with any ids, or shows the error.
 */
using System.Collections.Generic;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
  public class TradeResult
  {
    protected internal TradeResult(bool isSuccessfull, ErrorCode? error, Position position, PendingOrder pendingOrder)
    {
      this.IsSuccessful = isSuccessfull;
      this.Error = error;
      this.Position = position;
      this.PendingOrder = pendingOrder;
    }

    /// <summary>
    /// Success means no error: TradeResult(null) succeeds and TradeResult(someCode) fails, with no
    /// position or order attached either way.
    /// </summary>
    internal TradeResult(ErrorCode? error)
      : this(!error.HasValue, error, null, null)
    {
    }

    internal TradeResult(Position position, ErrorCode? error = null)
      : this(!error.HasValue, error, position, null)
    {
    }

    
    internal TradeResult(PendingOrder pendingOrder, ErrorCode? error = null)
      : this(!error.HasValue, error, null, pendingOrder)
    {
    }

    internal TradeResult()
      : this(true, null, null, null)
    {
    }

    internal static readonly TradeResult Empty = new TradeResult();

    public bool IsSuccessful { get; private set; }

    public ErrorCode? Error { get; private set; }

    public Position Position { get; private set; }

    public PendingOrder PendingOrder { get; private set; }

    public override string ToString()
    {
      if (IsSuccessful)
      {
        var success = new List<string> { "Success" }; 
        if (Position != null) success.Add($"Position: PID{Position.Id}");
        if (PendingOrder != null) success.Add($"PendingOrder: OID{PendingOrder.Id}");
        return $"TradeResult ({string.Join(", ", success)})";
      }
      return $"TradeResult (Error: {Error.NullableToString()})";
    }
  }
}
