/*
 * One toolbar entry, giving its kind, visibility, command and title, with change notification and
 * disposal.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TabToolbarItems
{
    public interface IToolbarItemViewModel : INotifyPropertyChanged, IDisposable
    {
        TabToolbarItemKind Kind { get; }

        bool IsVisible { get; }

        IMobileCommand Command { get; }

        string Title { get; }
    }
}
