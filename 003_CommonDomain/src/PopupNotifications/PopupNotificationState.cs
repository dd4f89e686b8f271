namespace Common.Domain.PopupNotifications
{
    /// <summary>
    /// Represents notification visual appearance
    /// </summary>
	public enum PopupNotificationState
	{
		/// <summary>
		/// Used while an operation is still running.
		/// </summary>
		InProgress,

		Success,

		Error,

		/// <summary>
		/// Represents notification visual appearance when operation success, but some error appears
        /// In this case no need to set additional error
		/// </summary>
		Partial,

		Information,

		/// <summary>
		/// Visibility states of a notification on screen: shown, being dismissed, dismissed, or kept
		/// back without being shown.
		/// </summary>
		Opened,

		Closing,

		Closed,

		Hidden,
		Confirmed,
		NotConfirmed,
		Invalid,
		NotFound,
		Recommended
	}
}
