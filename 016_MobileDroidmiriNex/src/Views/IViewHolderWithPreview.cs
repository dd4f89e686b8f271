namespace Mobile.Droid.miriNex.Views
{
	public interface IViewHolderWithPreview
	{
		/// <summary>
		/// viewModel is untyped, so implementations must check its type before use.
		/// </summary>
		void UpdatePreview(object viewModel);
	}
}
