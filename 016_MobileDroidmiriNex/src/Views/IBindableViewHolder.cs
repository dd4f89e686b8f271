/*
 * View holder whose bindings can be cleared and later restored.
 */
namespace Mobile.Droid.miriNex.Views
{
	public interface IBindableViewHolder
	{
		void ClearBindings();

		void RestoreBindings();
	}
}
