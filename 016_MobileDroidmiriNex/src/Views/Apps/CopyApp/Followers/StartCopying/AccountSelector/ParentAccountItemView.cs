/*
 * A list row for a parent account in the account selector. It binds the account title, an icon
 * chosen by whether the account is live, and a details line. The three child views are looked up
 * inside Content on each access, so they resolve only after the base class has inflated the
 * template.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
	public class ParentAccountItemView : BaseListItemView<ParentAccountItemView, IParentAccountSelectorItemViewModel>
	{
		public ParentAccountItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
			: base(context, layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.main_text);

		private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.main_image);

		private TextView ParentAccountDetailsTextView => Content.FindViewById<TextView>(Resource.Id.details_text);

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The icon depends on IsLive: true shows the live-account drawable, and false shows
			// the demo-account drawable.
			bindingSet.BindText(AccountLoginTextView, vm => vm.Title)
					  .BindDrawableId(AccountIconImageView, vm => vm.IsLive, isLive => isLive ? Resource.Drawable.ic_account_type_live_24 : Resource.Drawable.ic_account_type_demo_24)
					  .BindText(ParentAccountDetailsTextView, vm => vm.ParentAccountDetails);
		}
	}
}
