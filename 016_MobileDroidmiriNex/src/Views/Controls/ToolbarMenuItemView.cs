/*
 * A list item view for toolbar menu entries. It shows the view model's Title as text and its Kind
 * as an image, using ToolbarMenuItemKindToImageConverter. The constructor is private, so instances
 * come from CreateAndInitialize, which constructs the view and then calls Initialize. Its
 * parameter list matches the creator delegate accepted by
 * MaterialBindableSpinnerAdapter.SetItemViewCreator.
 */
using Android.Content;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class ToolbarMenuItemView : BaseListItemView<ToolbarMenuItemView, IToolbarItemViewModel>
	{
		private ToolbarMenuItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
		{
		}


		#region Methods

		/// <summary>
		/// Callers get a view that is already initialized. The method group can be passed directly
		/// as an adapter item creator.
		/// </summary>
		public static ToolbarMenuItemView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
		{
			var toolbarMenuItemView = new ToolbarMenuItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
			toolbarMenuItemView.Initialize();
			return toolbarMenuItemView;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ToolbarMenuItemView, IToolbarItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// Content is the inflated item layout and must contain both the text id and the image
			// id.
			var textView = Content.FindViewById<TextView>(Resource.Id.control_menu_item_text);

			bindingSet.BindText(textView, vm => vm.Title)
				.BindImageResourceFromId(Content.FindViewById<ImageView>(Resource.Id.control_menu_item_image), vm => vm.Kind, ToolbarMenuItemKindToImageConverter.Instance);
		}

		#endregion
	}
}
