/*
 * Constant display names and identity strings for the built-in market data series. Each identity
 * string begins with the name of its series, followed by a fixed suffix.
 */
using System.Collections.Generic;

namespace Mobile.CrossDomain.Series
{
   public static class MarketDataSeriesIdentities
   {
       public const string OpenName = "Open";
       public const string OpenIdentity = "OpenF2D7E41F-4DE3-4CFE-B6EC-74E8C7E6D5A5";
      
       public const string HighName = "High";
       public const string HighIdentity = "HighF609D765-8A08-43F3-81FE-0C6BD5FA95EF";

       public const string LowName = "Low";
       public const string LowIdentity = "LowBC5961DF-2634-4040-BB9A-AD0067205984";

       public const string CloseName = "Close";
       public const string CloseIdentity = "CloseB65C52E1-F7C0-4E62-9C94-5BA8E8F0FCEF";

       public const string AskName = "Ask";
       public const string AskIdentity = "Ask5FF1CD15-1E0D-4714-9021-B37260989919";

       private const string BidName = "Bid";
       public const string BidIdentity = "BidB1CEB067-5AC0-43DB-BA59-68593A43AE40";

       public const string TickVolumeName = "Tick Volume";
       public const string TickVolumeIdentity = "Tick VolumeE710B654-8E28-42ED-95B9-98B04388D934";

       public const string IsRealBidIdentity = "IsRealBid95F45B0A-AF1C-4E82-AD0A-BDF640064DD4";
       public const string IsRealBidName = "IsRealBid";

       public const string IsRealAskIdentity = "IsRealAsk0C48706E-790A-441F-8473-7CEC86FBD563";
       public const string IsRealAskName = "IsRealAsk";

       /// <summary>
       /// Holds only the five bar series: open, high, low, close and tick volume. Ask, bid and the
       /// two IsReal identities are left out, so code that iterates this list does not see them.
       /// </summary>
       public static readonly IEnumerable<string> AllIdentities = new[]
       {
           OpenIdentity,
           HighIdentity,
           LowIdentity,
           CloseIdentity,
           TickVolumeIdentity
       };
    }
}
