/*
 * Top action bar state: a plain title, the trader account and symbol selectors, a TitleViewType
 * for the title area and the top-right buttons. It notifies on change and is disposable.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.ActionBar;
using Mobile.ViewModels.SymbolSelector;

namespace Mobile.ViewModels.Main
{
    public interface IActionBarViewModel : INotifyPropertyChanged, IDisposable
    {
        string PlainTitle { get; }
        ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }
        ISymbolSelectorViewModel SymbolSelectorViewModel { get; }

        TitleViewType TitleViewType { get; }
        ITopRightButtonsViewModel TopRightButtonsViewModel { get; }
    }
}
