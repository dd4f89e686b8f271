/*
 * Reports, as two separate flags, whether the full-screen loader and the shade are visible.
 */
using System;
using System.ComponentModel;
namespace Mobile.ViewModels.Main.Progress
{
    public interface IFullScreenProgressViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsLoaderVisible { get; }

        bool IsShadeVisible { get; }
    }
}
