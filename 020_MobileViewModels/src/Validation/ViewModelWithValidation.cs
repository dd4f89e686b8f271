/*
 * Base for screens whose properties are validated through a ValidationAdapter. Every
 * property-change notification schedules a re-check of that property on the main thread
 * dispatcher. When the adapter reports changed errors, Errors and HasErrors are recomputed and
 * ErrorsChanged is raised. SetValidator can swap the validator, and Dispose cancels any checks
 * still queued.
 */
using System;
using System.Threading;
using Mobile.ViewModels.Base;
using Common.ViewModels.Validation;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Validation
{
	public abstract class ViewModelWithValidation : TabOrScreenViewModel, IViewModelWithValidation
	{
		/// <summary>
		/// All dispatched work shares this token, so Dispose can cancel queued validations.
		/// </summary>
		private readonly CancellationToken _cancellationToken;

		private readonly CancellationTokenSource _cancellationTokenSource;

		private readonly IMobileThreadSafeField<IErrors> _errors;

		private readonly IMobileThreadSafeField<bool> _hasErrors;

		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		private readonly ValidationMode _validationMode;

		private ValidationAdapter _validationAdapter;

		public bool HasErrors
		{
			get => _hasErrors.Get();
			private set { _hasErrors.Set(value); }
		}

		public IErrors Errors
		{
			get => _errors.Get();
			private set { _errors.Set(value); }
		}

		public event Action ErrorsChanged;

		public void RefreshErrors()
		{
			// Unlike the per-property path, this runs synchronously: all properties are
			// invalidated, the adapter's errors are invalidated, and Errors is recomputed before
			// returning.
			OnRefreshErrorsStart();
			InvalidateAllErrors();
			_validationAdapter.InvalidateErrors();
			UpdateErrors();
		}

		protected virtual void OnRefreshErrorsStart()
		{
		}

		protected ViewModelWithValidation(IAbstractValidator validator, ValidationMode validationMode = ValidationMode.OnPropertyChanged)
		{
			ThreadAssert.IsMain();

			_validationMode = validationMode;

			_errors = MobileThreadSafeFields.CreateMutable<IErrors>(this);
			_hasErrors = MobileThreadSafeFields.CreateMutable<bool>(this);
			_mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();

			_cancellationTokenSource = new CancellationTokenSource();
			_cancellationToken = _cancellationTokenSource.Token;

			SetValidator(validator);
		}

		protected void SetValidator(IAbstractValidator validator)
		{
			// The old adapter is detached and disposed first, so its events can no longer update
			// this instance.
			if (_validationAdapter != null)
			{
				_validationAdapter.ErrorsChanged -= OnErrorChanged;
				_validationAdapter.Dispose();
			}

			_validationAdapter = new ValidationAdapter(validator, this, _validationMode);
			_validationAdapter.ErrorsChanged += OnErrorChanged;

			// Errors start empty. Only ValidationMode.Always computes them at once, and even then
			// on a later dispatcher pass rather than inside the constructor.
			Errors = Validation.Errors.Empty();

			if (_validationMode != ValidationMode.Always)
			{
				return;
			}

			_mainThreadDispatcher.ExecuteAsync(InitializeErrors, DispatcherPriority.Middle, _cancellationToken);
		}

		private void OnErrorChanged()
		{
			InitializeErrors();
		}

		private void InitializeErrors()
		{
			UpdateErrors();
		}

		protected virtual bool CalculateHasErrors()
		{
			return Errors.HasAny;
		}

		protected virtual void OnErrorsChanged()
		{
			ErrorsChanged.Raise();
		}

		protected void UpdateErrors()
		{
			// HasErrors is derived from the Errors just assigned, so it is set after Errors and
			// before the event fires.
			Errors = GetErrors();
			UpdateHasErrors();

			OnErrorsChanged();
		}

		protected virtual IErrors GetErrors()
		{
			return _validationAdapter.GetErrors();
		}

		private void UpdateHasErrors()
		{
			HasErrors = CalculateHasErrors();
		}

		public override void RaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs changedArgs)
		{
			var propertyName = changedArgs.PropertyName;

			base.RaisePropertyChanged(changedArgs);

			OnPropertyChange(propertyName);
		}

		private void OnPropertyChange(string propertyName = null)
		{
			// Validation is deferred rather than run inside the notification.
			// RaiseAllPropertiesChanged passes a null name, the same value InvalidateAllErrors
			// uses.
			_mainThreadDispatcher.ExecuteAsync(() => InvalidateErrorsForProperty(propertyName), DispatcherPriority.Middle, _cancellationToken);
		}

		private void InvalidateAllErrors()
		{
			InvalidateErrorsForProperty(null);
		}

		private void InvalidateErrorsForProperty(string propertyName)
		{
			_validationAdapter.OnBeforePropertyChanged(propertyName);
			_validationAdapter.OnAfterPropertyChanged(propertyName);
		}

		public override void RaiseAllPropertiesChanged()
		{
			base.RaiseAllPropertiesChanged();

			OnPropertyChange();
		}

		public virtual void Dispose()
		{
			ThreadAssert.IsMain();

			_validationAdapter.ErrorsChanged -= OnErrorChanged;
			_validationAdapter.Dispose();
			// Cancelling stops queued InitializeErrors and property checks from reaching the
			// disposed adapter and fields.
			_cancellationTokenSource.CancelAndDispose();

			_errors.Dispose();
			_hasErrors.Dispose();
		}
	}
}
