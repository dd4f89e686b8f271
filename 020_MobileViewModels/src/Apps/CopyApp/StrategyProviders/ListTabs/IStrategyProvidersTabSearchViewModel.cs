/*
 * Search contract that pairs editable text with a repository filter over IStrategyProvider items.
 * It adds a visibility flag, a hide command and a SearchTextChanged event that carries the new
 * text.
 */
using System;
using Common.Domain.Repositories.Collections.Filtering;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IStrategyProvidersTabSearchViewModel : IDisposable
    {
        string SearchText { get; [UsedImplicitly] set; }
        bool IsSearchVisible { get; }
        IRepositoryItemsFilter<IStrategyProvider> Filter { get; }

        IMobileCommand HideFilterCommand { get; }

        event Action<string> SearchTextChanged;
    }
}
