/*
 * Maps an item to a view type, and a view type to its layout resource id.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IMvxTemplateSelector
	{
		int GetItemViewType(object forItemObject);

		int GetItemLayoutId(int fromViewType);
	}
}
