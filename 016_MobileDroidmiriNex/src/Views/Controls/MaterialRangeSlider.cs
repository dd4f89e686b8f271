/*
 * Edits a numeric range with two text inputs and a two-thumb slider. All of them bind to the same
 * From and To on an IRangeViewModel, so a change in one reaches the others through the view model.
 * The slider's limits come from the view model's MinValue and MaxValue. Localize copies Text into
 * the title. Once the layout is ready, the upper input's text is aligned to the end gravity
 * supplied by a lazily resolved service.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.Slider;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.RangeSlider;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// The registered Java name is the one layout XML uses to reference this control.
	/// </summary>
	[Register("ctrader.MaterialRangeSlider")]
	public class MaterialRangeSlider : BindableView<MaterialRangeSlider, IRangeViewModel>
	{
		private ILtrControlsGravityService _ltrControlsGravityService;

		[UsedImplicitly]
		public MaterialRangeSlider(Context context) : base(context)
		{
		}

		[UsedImplicitly]
		public MaterialRangeSlider(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		#region Constants & Enums

		/// <summary>
		/// The layout must contain all four ids looked up in the Views region.
		/// </summary>
		protected override int LayoutId => Resource.Layout.material_range_slider;

		#endregion

		#region Properties

		/// <summary>
		/// Shown only when Localize runs. A later change does not appear until Localize runs again.
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Resolved from the container on first use and cached in the field.
		/// </summary>
		private ILtrControlsGravityService GravityService
		{
			get
			{
				if (_ltrControlsGravityService == null)
					_ltrControlsGravityService = RootResolver.Instance.Resolve<ILtrControlsGravityService>();

				return _ltrControlsGravityService;
			}
		}
		#endregion

		#region Protected Overrides

		protected override void OnLayoutReady()
		{
			// The null-conditional call skips alignment if the layout has no upper control.
			UpperNumericControl?.SetTextHorizontalGravity(GravityService.GravityEnd);
		}


		protected override void Localize()
		{
			base.Localize();
			TitleTextView.Text = Text;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<MaterialRangeSlider, IRangeViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The text inputs and the slider share vm.From and vm.To, so the view model is the
			// single place the range is held.
			bindingSet.BindProperty(LowerNumericControl, v => v.Value, vm => vm.From)
				.BindProperty(UpperNumericControl, v => v.Value, vm => vm.To)
				.BindProperty(SliderWithTwoThumbs, v => v.From, vm => vm.From)
				.BindProperty(SliderWithTwoThumbs, v => v.To, vm => vm.To)
				.BindProperty(SliderWithTwoThumbs, v => v.MinValue, vm => vm.MinValue)
				.BindProperty(SliderWithTwoThumbs, v => v.MaxValue, vm => vm.MaxValue);
		}

		#endregion

		#region Views

		/// <summary>
		/// Each access calls FindViewById again; the results are not cached.
		/// </summary>
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.range_slider_title);
		private LazyNumericControl LowerNumericControl => FindViewById<LazyNumericControl>(Resource.Id.range_slider_lower);
		private LazyNumericControl UpperNumericControl => FindViewById<LazyNumericControl>(Resource.Id.range_slider_upper);
		private SliderWithTwoThumbs SliderWithTwoThumbs => FindViewById<SliderWithTwoThumbs>(Resource.Id.range_slider);

		#endregion
	}
}
