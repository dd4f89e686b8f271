/*
 * Covariant, disposable view model list that supports property-change binding and raises a plain
 * Changed event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Common.ViewModels.Collections
{
    public interface IViewModelCollection<out TViewModel> : IList, IEnumerable<TViewModel>, INotifyPropertyChanged, IDisposable
    {
        event Action Changed;
    }
}
