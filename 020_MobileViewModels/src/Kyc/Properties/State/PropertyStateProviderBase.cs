/*
 * Common base for the per-type state providers: it relays the view model's Changed, ErrorsChanged
 * and HasWarningsChanged events as IsBlankChanged, HasErrorChanged and HasWarningChanged, and
 * reads the error and warning flags straight from it. Subscriptions made in the constructor are
 * removed in Dispose.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Properties.State
{
	public abstract class PropertyStateProviderBase<TViewModelType> : IPropertyStateProvider
		where TViewModelType : IKycProfilePropertyViewModel
	{
		protected readonly TViewModelType ViewModel;

		public bool IsBlank => CalculateIsBlank();

		public bool HasError => ViewModel.HasErrors;
		public bool HasWarning => ViewModel.HasWarnings;

		public event Action IsBlankChanged;
		public event Action HasErrorChanged;
		public event Action HasWarningChanged;

		protected abstract bool IsValueEmpty { get; }

		protected PropertyStateProviderBase(TViewModelType stringPropertyViewModel)
		{
			ViewModel = stringPropertyViewModel;
			ViewModel.Changed += RaiseIsBlankChanged;
			ViewModel.ErrorsChanged += RaiseHasErrorChanged;
			ViewModel.HasWarningsChanged += RaiseHasWarningChanged;
		}

		private void RaiseHasWarningChanged() => HasWarningChanged.Raise();

		private void RaiseIsBlankChanged() => IsBlankChanged.Raise();

		private void RaiseHasErrorChanged() => HasErrorChanged.Raise();

		/// <summary>
		/// An empty value is always blank; a filled value is blank only when its default is invalid
		/// and the user has not edited it, so an auto-selected first list option that fails
		/// validation stays blank until picked.
		/// </summary>
		private bool CalculateIsBlank() => !IsValueEmpty 
			? ViewModel.IsDefaultValueValid ? false : !ViewModel.IsDirty
			: true;

		public virtual void Dispose()
		{
			ViewModel.Changed -= RaiseIsBlankChanged;
			ViewModel.ErrorsChanged -= RaiseHasErrorChanged;
			ViewModel.HasWarningsChanged -= RaiseHasWarningChanged;
		}
	}
}
