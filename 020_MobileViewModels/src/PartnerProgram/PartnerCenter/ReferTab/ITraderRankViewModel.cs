/*
 * Exposes one rank's name, its commission as display text and whether it is selected; it can raise
 * property changes and is disposable.
 */
using System;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface ITraderRankViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        bool IsSelected { get; }

        string Name { get; }

        string Commission { get; }
    }
}
