/*
 * Maps account-selector item view models to view-type ids, layouts and view factories for a combo
 * box. Broker items are type 0 and parent-account items are type 1. GetItemViewType picks the id,
 * then GetItemLayoutId and GetViewCreator resolve that same id, so the three switches must stay in
 * step. Only parent-account items are clickable and can be drawn as the selected item, which uses
 * its own box layout. Any other view model or id throws ArgumentOutOfRangeException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
	public class AccountSelectorTemplateSelector : IExtendedTemplateSelectorForComboBox, IMvxTemplateSelector
	{
		private const int BrokerItemId = 0;
		private const int ParentAccountItemId = 1;

		public int GetItemViewType(object viewModel)
		{
			// The broker check runs first, so an object implementing both interfaces maps to type
			// 0.
			if (viewModel is IBrokerAccountSelectorItemViewModel) return BrokerItemId;

			if (viewModel is IParentAccountSelectorItemViewModel) return ParentAccountItemId;

			throw new ArgumentOutOfRangeException();
		}

		public int GetItemLayoutId(int viewTypeId)
		{
			switch (viewTypeId)
			{
				case BrokerItemId:
					return Resource.Layout.BrokerItemView;
				case ParentAccountItemId:
					return Resource.Layout.ParentAccountItemView;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType)
		{
			switch (viewType)
			{
				case BrokerItemId:
					return CreateBrokerItemView;
				case ParentAccountItemId:
					return CreateParentAccountItemView;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Only type 1 is clickable. Broker rows return false.
		/// </summary>
		public bool IsClickable(int viewType) => viewType == ParentAccountItemId;

		[SuppressMessage("ReSharper", "InvertIf", Justification = "readability")]
		public BaseListItemView CreateSelectedItem(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
		{
			// A null dataContext fails the is test, and its GetType call then throws
			// NullReferenceException rather than ArgumentException.
			if (!(dataContext is IParentAccountSelectorItemViewModel)) throw new ArgumentException(dataContext.GetType().ToString());

			var itemView = new ParentAccountItemView(context, layoutInflaterHolder, dataContext, parent, Resource.Layout.view_follower_parent_account_item_box);
			// This path calls Initialize itself before returning. The two factory methods below
			// return views without calling it.
			itemView.Initialize();
			return itemView;
		}

		/// <summary>
		/// These factories match the Func signature returned by GetViewCreator, so they can be
		/// returned as method groups. Each one just passes its templateId to the view constructor.
		/// </summary>
		private static BaseListItemView CreateBrokerItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			return new BrokerItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
		}

		private static BaseListItemView CreateParentAccountItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			return new ParentAccountItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
		}
	}
}
