/*
 * A template selector with a single view type, 0. It maps every view type to one ItemTemplateId.
 */
using Android.Util;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Attributes;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public class MvxDefaultTemplateSelector : IMvxTemplateSelector
	{
		public int ItemTemplateId { get; set; }

		public MvxDefaultTemplateSelector(int itemTemplateId)
		{
			ItemTemplateId = itemTemplateId;
		}

		/// <summary>
		/// Used through Activator when the adapter is created. The id stays 0 until ItemTemplateId
		/// is set.
		/// </summary>
		public MvxDefaultTemplateSelector()
		{
		}

		public int GetItemViewType(object forItemObject)
		{
			return 0;
		}

		public int GetItemLayoutId(int fromViewType)
		{
			return ItemTemplateId;
		}
	}
}
