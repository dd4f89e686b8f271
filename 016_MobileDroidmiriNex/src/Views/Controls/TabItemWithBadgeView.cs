/*
 * Shows a tab title and an optional badge, both bound to an ITitleAndBadgeProvider data context.
 * It inflates view_tab_item_with_badge with high inflate priority. DecoratedTabLayout builds it in
 * code through the Context-only constructor.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.TabItemWithBadgeView")]
	public class TabItemWithBadgeView : BindableConstraintView<TabItemWithBadgeView, ITitleAndBadgeProvider>
	{
		public override InflatePriority InflatePriority { get; } = InflatePriority.High;

		protected override int LayoutId { get; } = Resource.Layout.view_tab_item_with_badge;
		
		public TabItemWithBadgeView(Context context) : base(context)
	    {
	    }

		public TabItemWithBadgeView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}
		
		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<TabItemWithBadgeView, ITitleAndBadgeProvider> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			// The badge view's visibility follows BadgeText through
			// NullToGoneNotNullToVisibleConverter.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(BadgeTextView, vm => vm.BadgeText)
				.BindVisibility(BadgeTextView, vm => vm.BadgeText, NullToGoneNotNullToVisibleConverter.Instance);
		}

		/// <summary>
		/// Looked up by id on each access, not cached.
		/// </summary>
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.tabTextView);
		private TextView BadgeTextView => FindViewById<TextView>(Resource.Id.badgeTextView);
	}
}
