/*
 * A symbol joining the API symbol and info types, with settable Info, a subscription flag, and
 * methods to set or raise bid and ask.
 */
using dorlaTor.API;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbol : Symbol, SymbolInfo, ISmallSymbolInfo
    {
        ISmallSymbolInfo Info { get; set; }
        
        bool IsSubscribed { get;  }

        void SetBidAsk(double bid, double ask);
        
        void RaiseTick(double bid, double ask);
    }
}
