namespace Common.Domain.PopupNotifications
{
	/// <summary>
	/// A notification that shows, closes and brings itself into view through the notification
	/// service; subclasses give the texts and set the state.
	/// </summary>
	public abstract class PopupNotificationBase : IPopupNotification
	{
		private readonly IPopupNotificationService _popupNotificationService;

		protected PopupNotificationBase(IPopupNotificationService popupNotificationService)
		{
			_popupNotificationService = popupNotificationService;
		}

		public abstract string Caption { get; }

		public abstract string Description { get; }

		public PopupNotificationState State { get; protected set; }

		public bool LowestPriority { get; private set; }

		public virtual void OnShown()
		{
		}

		public void Show()
		{
			_popupNotificationService.ShowNotification(this);
		}

		public void ShowWithLowestPriority()
		{
			LowestPriority = true;
			_popupNotificationService.ShowNotification(this);
		}

		protected void InvokeBringIntoView()
		{
			_popupNotificationService.BringNotificationIntoViewNotification(this);
		}

		/// <summary>
		/// Closes at once when immediately is true, otherwise after the service's delay.
		/// </summary>
		protected void InvokeClosed(bool immediately)
		{
			if (immediately)
			{
				_popupNotificationService.CloseNotificationImmediately(this);
			}
			else
			{
				_popupNotificationService.CloseNotificationWithDelay(this);
			}
		}
	}
}
