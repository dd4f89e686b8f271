using System;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Common.Domain.CId.Sentiments
{
    /// <summary>Symbol sentiment</summary>
    public class SymbolSentiment : ISymbolSentiment
    {
        /// <summary>Occurred after the sentiment is updated.</summary>
        public event Action Updated;

        /// <summary>Determines if the sentiment has data.</summary>
        public bool HasData { get; private set; }

        /// <summary>Determines if the sentiment is obsolete (stale).</summary>
        public bool IsObsolete { get; private set; } = true;

        /// <summary>Gets the sell percentage.</summary>
        public decimal SellPercentage { get; private set; }

        /// <summary>Gets the buy percentage.</summary>
        public decimal BuyPercentage { get; private set; }

        /// <summary>Marks the symbol sentiment as obsolete (stale).</summary>
        public void MarkAsObsolete()
        {
            // The last percentages and HasData are kept, so stale data can still be shown as
            // obsolete.
            IsObsolete = true;
            Updated?.Raise();
        }

        /// <summary>Update symbol sentiment</summary>
        public void Update(decimal buyPercentage, decimal sellPercentage)
        {
            BuyPercentage = buyPercentage;
            SellPercentage = sellPercentage;
            // HasData never returns to false once a value has arrived.
            HasData = true;
            IsObsolete = false;
            Updated?.Raise();
        }
    }
}
