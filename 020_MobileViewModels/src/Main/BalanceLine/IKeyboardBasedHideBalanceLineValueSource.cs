using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Main.BalanceLine
{
    /// <summary>
    /// True while the soft keyboard is shown, so the balance line is hidden.
    /// </summary>
    public interface IKeyboardBasedHideBalanceLineValueSource : IValueSource<bool>
    {
    }
}
