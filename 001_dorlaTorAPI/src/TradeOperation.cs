/*
 * Tracks one trade action from start to finish. It is created in the executing state with a short
 * description, and SetResult later clears that flag and stores the TradeResult. WithResult instead
 * builds an operation that has already finished. LongDescription joins the description with the
 * current state and, once finished, adds success or the error plus any position or pending order
 * ids. ToString wraps that text.
 */
using System.Text;

namespace dorlaTor.API
{
  public class TradeOperation
  {
    internal static TradeOperation WithResult(string description, TradeResult tradeResult)
    {
      return new TradeOperation(description) { IsExecuting = false, TradeResult = tradeResult };
    }

    internal TradeOperation(string shortDescription)
    {
      this.ShortDescription = shortDescription;
      this.IsExecuting = true;
    }

    /// <summary>
    /// Stores a result but still reports executing, so IsExecuting stays true until SetResult is
    /// called.
    /// </summary>
    protected TradeOperation(string shortDescription, TradeResult tradeResult)
    {
      this.TradeResult = tradeResult;
      this.ShortDescription = shortDescription;
      this.IsExecuting = true;
    }

    public bool IsExecuting { get; private set; }

    public TradeResult TradeResult { get; private set; }

    internal string ShortDescription { get; set; }

    internal string LongDescription
    {
      get
      {
        var sb = new StringBuilder();
        sb.Append(this.ShortDescription);
        sb.Append(' ');
        if (this.IsExecuting)
          sb.Append("EXECUTING");
        else
        {
          if (this.TradeResult.IsSuccessful)
            sb.Append("SUCCEEDED");
          else
            sb.AppendFormat("FAILED with error \"{0}\"", this.TradeResult.Error.Value);

          if (this.TradeResult.Position != null)
            sb.AppendFormat(", Position PID{0}", this.TradeResult.Position.Id);

          if (this.TradeResult.PendingOrder != null)
            sb.AppendFormat(", PendingOrder OID{0}", this.TradeResult.PendingOrder.Id);
        }
        return sb.ToString();
      }
    }

    protected internal void SetResult(TradeResult tradeResult)
    {
      this.IsExecuting = false;
      this.TradeResult = tradeResult;
    }

    public override string ToString() => $"TradeOperation ({this.LongDescription})";
  }
}
