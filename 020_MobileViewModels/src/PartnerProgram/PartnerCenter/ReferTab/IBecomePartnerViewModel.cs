/*
 * Become-partner prompt that exposes visibility, the IsIBRequestSent flag, a description and a
 * request command. It notifies on change and is disposable.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IBecomePartnerViewModel: IDisposable, INotifyPropertyChanged
    {
        bool IsVisible { get; }

        bool IsIBRequestSent { get; }

        string Description { get; }

        IMobileCommand RequestCommand { get; }
    }
}
