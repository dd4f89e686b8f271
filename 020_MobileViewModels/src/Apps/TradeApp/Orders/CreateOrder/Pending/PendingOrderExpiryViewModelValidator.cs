/*
 * Validates a pending order expiry against the user's current time, with one rule on Date and one
 * on Time. Both rules return no error while the expiry is disabled. A date earlier than today
 * fails the Date rule. On today's date, the time must be more than one minute after now.
 */
using System;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
	[Export(InstanceKind.Single, typeof(PendingOrderExpiryViewModelValidator))]
	public class PendingOrderExpiryViewModelValidator : MobileValidatorBase<PendingOrderExpiryViewModel>
	{
		#region Constants and Fields

		private readonly IObsoleteUserTimeService _userTimeService;

		#endregion

		#region Constructors

		public PendingOrderExpiryViewModelValidator(IObsoleteUserTimeService userTimeService)
		{
			_userTimeService = userTimeService;

            AddRule(nameof(PendingOrderExpiryViewModel.Date), ValidateDate);
			AddRule(nameof(PendingOrderExpiryViewModel.Time), ValidateTime);
		}

		#endregion //Constructors

		#region Properties

		private DateTime UserNow
		{
			get { return _userTimeService.UserNow; }
		}

		#endregion //Properties

		#region Methods

		private string ValidateDate(PendingOrderExpiryViewModel viewModel)
		{
			if (!viewModel.IsEnabled)
				return null;
			
			// Compares only calendar days. Any time on today or any later date passes this rule.
			if (viewModel.Date < UserNow.Date)
				return MobileStrings.OrderWindow_PleaseEnterAValidDate;

			return null;
		}

		private string ValidateTime(PendingOrderExpiryViewModel viewModel)
		{
			if (!viewModel.IsEnabled)
            	return null;

			// Applies only when the date is today, so later dates accept any time. For example,
			// with now at 10:00:30, a time of 10:01 is 30 seconds ahead and fails. A time of 10:02
			// is 90 seconds ahead and passes.
			if (viewModel.Date == UserNow.Date && viewModel.Time - UserNow.TimeOfDay <= 1.Minutes())
				return MobileStrings.OrderWindow_PleaseEnterAValidTime;

			return null;
		}

        #endregion //Methods
    }
}
