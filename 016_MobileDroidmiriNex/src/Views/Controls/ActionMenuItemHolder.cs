/*
 * Builds and binds one menu item row in the action menu list. The constructor is private, so
 * callers go through CreateAndInitialize, which calls Initialize right after construction.
 * CreateBindings connects the caption, the subtitle, the click command and an icon picked from the
 * item's view model type.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class ActionMenuItemHolder : BaseListItemView<ActionMenuItemHolder, IActionMenuItemViewModel>
	{
		private ActionMenuItemHolder(
			Context context,
			IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			ViewGroup parent,
			int templateId)
			: base(context, layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		public static ActionMenuItemHolder CreateAndInitialize(
			Context context,
			IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			ViewGroup parent,
			int templateId)
		{
			var holder = new ActionMenuItemHolder(context, layoutInflaterHolder, dataContext, parent, templateId);
			holder.Initialize();
			return holder;
		}

		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<ActionMenuItemHolder, IActionMenuItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			// The subtitle view is shown only when HasChars accepts the subtitle text, and the
			// Command is bound to a click on Content.
			bindingSet
				.BindText(CaptionTextView, vm => vm.Caption)
				.BindText(SubtitleTextView, vm => vm.Subtitle)
				.BindVisibility(SubtitleTextView, vm => vm.Subtitle, subtitle => subtitle.HasChars())
				.BindClickWithoutCanExecuteSubscription(Content, vm => vm.Command)
				.BindDrawableId(IconImageView, vm => vm, vm =>
				{
					// The first matching menu item interface picks the icon. Any other view model
					// throws ArgumentOutOfRangeException, so each new menu item type needs a case
					// here.
					return vm switch
					{
						IAddFundsMenuItemViewModel _ => Resource.Drawable.History_Deposit,
						IRemoveFundsMenuItemViewModel _ => Resource.Drawable.Bt_close_bold,
						IRestartCopyingMenuItemViewModel _ => Resource.Drawable.RestartCopying,
						ISetEquityStopLossMenuItemViewModel _ => Resource.Drawable.Info,
						IStartCopyingMenuItemViewModel _ => Resource.Drawable.StartCopying,
						IStopCopyingMenuItemViewModel _ => Resource.Drawable.StopCopying,
						_ => throw new System.ArgumentOutOfRangeException(nameof(vm))
					};
				});
		}

		/// <summary>
		/// These child views are looked up inside Content on every access rather than cached.
		/// </summary>
		private ImageView IconImageView => Content.FindViewById<ImageView>(Resource.Id.iconImageView);
		private TextView CaptionTextView => Content.FindViewById<TextView>(Resource.Id.captionTextView);
		private TextView SubtitleTextView => Content.FindViewById<TextView>(Resource.Id.subtitleTextView);
	}
}
