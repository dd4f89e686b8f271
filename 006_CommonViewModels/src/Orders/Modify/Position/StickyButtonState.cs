namespace Common.ViewModels.Orders.Modify.Position
{
	/// <summary>
	/// Combines enabled/disabled and side in one value, so a disabled button carries no side.
	/// </summary>
	public enum StickyButtonState
	{
		EnabledSell,
		EnabledBuy,
		Disabled,

		/// <summary>
		/// Enabled with no side, for a modification that does not trade (protection changes).
		/// </summary>
		Enabled,
		Active,
		ReadyToBeTriggered,
		AlreadyTriggered,
		Locked,
	}
}
