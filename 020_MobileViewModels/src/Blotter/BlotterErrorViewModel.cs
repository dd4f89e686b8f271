/*
 * Turns the blotter error daemon's error code into a localized message. Each invalidation of the
 * code source recomputes ErrorMessage, and Dispose removes that handler. The same source is
 * exposed as ErrorCodeValueSource, so the app view model can react to the same changes.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Blotter
{
	[Export(InstanceKind.PerDependency, typeof(IBlotterErrorViewModel))]
	public class BlotterErrorViewModel : ViewModel, IBlotterErrorViewModel
	{
		private readonly ICalculatedField<String?> _errorMessageField;

		public BlotterErrorViewModel(IBlotterErrorDaemon blotterErrorDaemon)
		{
			this.ErrorCodeValueSource = blotterErrorDaemon.ErrorCodeValueSource;
			this.ErrorCodeValueSource.Invalidated += this.OnErrorCodeInvalidated;
			this._errorMessageField =
				this.CreateCalculatedField<String?>(nameof(ErrorMessage), this.GetErrorMessage);
		}

		public IValueSource<Int32?> ErrorCodeValueSource { get; }

		public String? ErrorMessage => this._errorMessageField.Value;

		private void OnErrorCodeInvalidated()
		{
			this._errorMessageField.Refresh();
		}

		/// <summary>
		/// Returns null when there is no error code. Otherwise it inserts the code into the
		/// localized "temporarily unavailable" format.
		/// </summary>
		private String? GetErrorMessage()
		{
			if (!this.ErrorCodeValueSource.Value.HasValue)
			{
				return null;
			}

			var message = String.Format(MobileStrings.BlotterIsTemporarilyUnavailableErrorCode_0, this.ErrorCodeValueSource.Value);
			return message;
		}

		public void Dispose()
		{
			this.ErrorCodeValueSource.Invalidated -= this.OnErrorCodeInvalidated;
		}
	}
}
