/*
 * A link shown as a title with a command to run. It notifies property changes and is disposable.
 */
using System;
using System.ComponentModel;

using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    public interface IHyperlinkViewModel : INotifyPropertyChanged, IDisposable
    {
        string Title { get; }

        IMobileCommand Command { get; }
    }
}
