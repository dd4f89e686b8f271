/*
 * Disposable controller loading symbol info for any number of names passed as params.
 */
using System;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolInfoController:IDisposable
    {
        void Load(params string[] symbolNames);
    }
}
