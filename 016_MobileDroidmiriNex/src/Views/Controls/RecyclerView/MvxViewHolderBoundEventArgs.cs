namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	/// <summary>
	/// A view holder has just been given the item at ItemPosition.
	/// </summary>
	public class MvxViewHolderBoundEventArgs
	{
		public MvxViewHolderBoundEventArgs(int itemPosition, object dataContext, global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
		{
			ItemPosition = itemPosition;
			DataContext = dataContext;
			Holder = holder;
		}

		public int ItemPosition { get; }

		public object DataContext { get; }

		public global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder Holder { get; }
	}
}
