/*
 * Holds a pending order's expiry as two thread-safe fields, a date part and a time-of-day part,
 * and exposes their sum as ExpiryDateTime. A change to either part raises the ExpiryDateTime
 * change notification and rebuilds the Duration value source through the order values factory.
 * Switching IsEnabled on resets the expiry to the user's current time plus a configured number of
 * minutes. Switching it off disposes Duration and re-runs validation. The validator handed to the
 * base checks Date and Time.
 */
using System;
using System.ComponentModel;
using Common.Domain.Time;
using Common.ViewModels.ValueSources.Orders;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
	[Export(InstanceKind.PerDependency, typeof(IPendingOrderExpiryViewModel))]
	public class PendingOrderExpiryViewModel : ViewModelWithValidation, IPendingOrderExpiryViewModel
	{
		#region Constants and Fields

		private readonly IOrderValuesFactory _orderValuesFactory;
		/// <summary>
		/// Cached and shared by OnTimeChanged and OnDateChanged, so each date or time change reuses
		/// one event-args instance instead of allocating a new one.
		/// </summary>
		private static readonly PropertyChangedEventArgs _expiryDateTimePropertyChangedEventArgs = new PropertyChangedEventArgs(nameof(ExpiryDateTime));
		protected readonly IMobileThreadSafeField<DateTime> ExpirationDateField;
		protected readonly IMobileThreadSafeField<TimeSpan> ExpirationTimeField;
		protected readonly IMobileThreadSafeField<bool> IsEnabledField;
		protected readonly IObsoleteUserTimeService UserTimeService;
		private IThreadSafeValueSourceViewModel<String> _duration;

		#endregion

		#region Constructors

		public PendingOrderExpiryViewModel(bool isEnabledInitialValue,
            PendingOrderExpiryViewModelValidator modelValidator,
            IObsoleteUserTimeService userTimeService, IOrderValuesFactory orderValuesFactory)
			: base(modelValidator, ValidationMode.OnPropertyChanged)
		{
            UserTimeService = userTimeService;
            _orderValuesFactory = orderValuesFactory;
            // Created before the date and time fields. Its change callback either resets the
            // expiry or disables it, depending on the new value.
            IsEnabledField = MobileThreadSafeFields.CreateMutable(this, isEnabledInitialValue, OnIsEnabledChanged);

            ExpirationDateField = MobileThreadSafeFields.CreateMutable<DateTime>(this, OnDateChanged);
			ExpirationTimeField = MobileThreadSafeFields.CreateMutable<TimeSpan>(this, OnTimeChanged);
		}

		#endregion //Constructors

		#region Instance Properties

		public DateTime ExpiryDateTime
		{
			// Date.Date drops any time portion held in Date, so only Time supplies the time of
			// day. For example, a Date at midnight plus a Time of 14:30 gives that same day at
			// 14:30.
			get { return Date.Date + Time; }
			set
			{
				// Date and Time are written one after the other, and each write can fire its own
				// change callback. Between the two writes the combined value can briefly hold the
				// new date with the old time.
				Date = value.Date;
				Time = value.TimeOfDay;
				RaisePropertyChanged(nameof(ExpiryDateTime));
			}
		}

		public bool IsEnabled
		{
			get { return IsEnabledField.Get(); }
			set { IsEnabledField.Set(value); }
		}

		public DateTime Date
		{
			get { return ExpirationDateField.Get(); }
			set { ExpirationDateField.Set(value); }
		}

		public TimeSpan Time
		{
			get { return ExpirationTimeField.Get(); }
			set { ExpirationTimeField.Set(value); }
		}

		public IThreadSafeValueSourceViewModel<String> Duration
		{
			get { return _duration; }
			private set
			{				
				// Skips reassigning the same instance. Without this check the setter would dispose
				// the value source it is about to keep.
				if (_duration == value)
				{
					return;
				}

				// The setter owns the current source, so the old one is disposed before it is
				// replaced.
				_duration?.Dispose();
				_duration = value;
				RaisePropertyChanged(nameof(Duration));
			}
		}

		#endregion

		#region Instance Methods

		private void OnTimeChanged()
		{
			RaisePropertyChanged(_expiryDateTimePropertyChangedEventArgs);
			UpdateDuration();
		}

		private void OnDateChanged()
		{
			RaisePropertyChanged(_expiryDateTimePropertyChangedEventArgs);
			UpdateDuration();
		}

		private void OnIsEnabledChanged(bool latestValue)
		{
			if (latestValue)
			{
				UpdateExpirationDateTime();
				return;
			}

			// Runs only when IsEnabled has changed to false. A change to true resets the expiry
			// instead.
			Disable();
		}

		private void Disable()
		{
			Duration?.Dispose();
			// Re-runs validation. The validator returns no error for Date or Time while IsEnabled
			// is false, so earlier errors are cleared.
			RefreshErrors();
		}

		private void UpdateExpirationDateTime()
		{
			// Adds the configured minutes to the user's current time and truncates the result to
			// whole minutes. For example, a sum of 10:37:42 becomes 10:37:00. Because the setter
			// writes Date and Time, Duration is rebuilt as well.
			ExpiryDateTime = UserTimeService.UserNow.AddMinutes(Common.Domain.Constants.PendingOrderExpirationTimeDifferenceMinutes).TruncateToMinutes();
		}

		private void UpdateDuration()
		{
			// Builds a new value source from the current combined expiry each time. The Duration
			// setter disposes the previous one.
			Duration = _orderValuesFactory.CreateDurationValue(ExpiryDateTime).ToThreadSafeViewModel();
		}

		#endregion

		#region Overrides

		public override void Dispose()
		{
			// Releases the three fields and the current Duration before the base class is
			// disposed.
			IsEnabledField.Dispose();
			ExpirationDateField.Dispose();
			ExpirationTimeField.Dispose();
			Duration?.Dispose();
			base.Dispose();
		}

        #endregion
    }
}
