/*
 * MvvmCross view model that carries validation errors and an error flag, raises ErrorsChanged, and
 * can be asked to refresh its errors.
 */
namespace Mobile.ViewModels.Validation
{
  using System;
  using System.ComponentModel;
  using MvvmCross.Core.ViewModels;

  public interface IViewModelWithValidation : IMvxViewModel, INotifyPropertyChanged, IDisposable
  {
    IErrors Errors { get; }

    bool HasErrors { get; }

    event Action ErrorsChanged;

    void RefreshErrors();
  }
}
