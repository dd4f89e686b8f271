namespace Mobile.ViewModels.Chart.Trades
{
	/// <summary>
	/// Display states of a protection line, ordered from hidden to invalid.
	/// </summary>
	public enum ProtectionViewModelState
	{
		// Do not display anything
		NotExistedNotVisible,

		// Display selected protection for convenience, but with "disabled" style
		NotExistedVisible,

		// Display pending protection with "dragging" style
		Dragging,

		// Display pending protection with "applying" style and spinner (when applying a protection other than SUCCESS IN MAIN THREAD)
		Applying,

		// Display protection with valid value with "existed" style
		ExistedVisible,

		// Display "normal mode" protection with invalid value in expanded state
		InvalidExpanded,
		Active,
		Close
	}
}
