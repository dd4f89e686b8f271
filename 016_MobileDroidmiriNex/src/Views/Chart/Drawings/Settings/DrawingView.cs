/*
 * Group header row for a drawing in the settings list. It shows the title, deletes through
 * RemoveCommand and toggles expansion from a tap anywhere on ClickableView. Both the expand icon's
 * image and its opacity are derived from IsExpanded through two converters.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingView : BaseRecyclerViewHolder<DrawingViewModel>
	{
		public DrawingView(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<DrawingViewModel>, DrawingViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(TitleView, vm => vm.Title)
			          .BindClick(this.DeleteImageView, vm => vm.RemoveCommand)
			          .BindClick(this.ClickableView, vm => vm.ToggleIsExpandedCommand)
			          .BindDrawableId(this.ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance)
			          .Bind(ExpandImageView)
			          .For(v => v.Alpha)
			          .To(vm => vm.IsExpanded)
			          .WithConversion(IsExpandedToOpacityConverter.Instance);
		}

		/// <summary>
		/// Each of these properties looks up its view by id on every access.
		/// </summary>
		private TextView TitleView
		{
			get
			{
				return FindViewById<TextView>(Resource.Id.TitleView);
			}
		}

		private View ClickableView
		{
			get
			{
				return FindViewById<View>(Resource.Id.ClickableView);
			}
		}

		private ImageView DeleteImageView
		{
			get
			{
				return FindViewById<ImageView>(Resource.Id.DeleteImageView);
			}
		}

		private ImageView ExpandImageView
		{
			get
			{
				return FindViewById<ImageView>(Resource.Id.ExpandImageView);
			}
		}
	}
}
