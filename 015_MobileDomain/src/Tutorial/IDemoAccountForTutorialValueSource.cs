using Common.Domain.CId.Account;
using Common.Domain.ValueSources;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// The demo account the tutorial trades on; null while there is none.
    /// </summary>
    public interface IDemoAccountForTutorialValueSource : IValueSource<ICIdTraderAccount>
    {
    }
}
