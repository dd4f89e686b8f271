/*
 * Keeps chart sources keyed by symbol name and timeframe together, with lookup, get-or-create, a
 * presence check and enumeration of all entries.
 */
using System.Collections.Generic;
using dorlaTor.API;

namespace Mobile.CrossDomain.MarketApi
{
    public interface ISmallChartSourceStorage
    {
        ISmallChartSource Get (string symbolName, TimeFrame timeFrame);
        
        ISmallChartSource GetOrCreate(string symbolName, TimeFrame timeFrame);
       
        bool Contains(string symbolName, TimeFrame timeFrame);
        
        IEnumerable<ISmallChartSource> Enumerate();
    }
}
