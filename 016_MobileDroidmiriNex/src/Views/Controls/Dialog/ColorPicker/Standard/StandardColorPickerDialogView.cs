/*
 * Builds the standard color picker dialog from its layout and binds a fixed 5×5 grid of
 * ColorCircleView cells, one per color view model. The cell with id RowRColorC gets
 * ColorPickerViewModel.RowViewModelR.ColorViewModelC as its data context; for example,
 * viewColorPickerRow3Color2 shows RowViewModel3.ColorViewModel2. Lookups and bindings happen in
 * CreateBindings after the base bindings, and the layout resource comes from LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard
{
	/// <summary>
	/// The registered Java name lets layout XML and the Android runtime refer to this managed class
	/// by that name.
	/// </summary>
	[Register(typeName: "mobile.droid.ctrader.views.controls.dialog.colorpicker.standard.StandardColorPickerDialogView")]
	public class StandardColorPickerDialogView : BindableView<StandardColorPickerDialogView, StandardColorPickerDialogViewModel>
	{
		/// <summary>
		/// Constructor for creating the view directly in code, with no XML attributes.
		/// </summary>
		public StandardColorPickerDialogView(Context context) : base(context) { }

		/// <summary>
		/// Constructor used when the view is inflated from layout XML; attributeSet carries the
		/// attributes declared there.
		/// </summary>
		public StandardColorPickerDialogView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<StandardColorPickerDialogView, StandardColorPickerDialogViewModel> bindingSet)
		{
			// The base implementation runs first, so its bindings are added to the same set before
			// the grid bindings.
			base.CreateBindings(bindingSet);

			// Each lookup searches this view's inflated hierarchy and casts the result to
			// ColorCircleView. Every id below must therefore belong to a ColorCircleView in the
			// layout named by LayoutId. The digit after Row picks the row view model, and the
			// digit after Color picks the color within that row.
			var circleColor11 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow1Color1);
			var circleColor12 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow1Color2);
			var circleColor13 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow1Color3);
			var circleColor14 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow1Color4);
			var circleColor15 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow1Color5);

			var circleColor21 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow2Color1);
			var circleColor22 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow2Color2);
			var circleColor23 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow2Color3);
			var circleColor24 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow2Color4);
			var circleColor25 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow2Color5);

			var circleColor31 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow3Color1);
			var circleColor32 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow3Color2);
			var circleColor33 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow3Color3);
			var circleColor34 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow3Color4);
			var circleColor35 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow3Color5);

			var circleColor41 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow4Color1);
			var circleColor42 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow4Color2);
			var circleColor43 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow4Color3);
			var circleColor44 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow4Color4);
			var circleColor45 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow4Color5);

			var circleColor51 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow5Color1);
			var circleColor52 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow5Color2);
			var circleColor53 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow5Color3);
			var circleColor54 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow5Color4);
			var circleColor55 = FindViewById<ColorCircleView>(Resource.Id.viewColorPickerRow5Color5);

			// BindDataContext makes the circle's own bindings resolve against the nested
			// ColorViewModel rather than the dialog view model. The path runs from the dialog's
			// ColorPickerViewModel through the row view model to the color view model.
			bindingSet.BindDataContext(circleColor11, m => m.ColorPickerViewModel.RowViewModel1.ColorViewModel1);
			bindingSet.BindDataContext(circleColor12, m => m.ColorPickerViewModel.RowViewModel1.ColorViewModel2);
			bindingSet.BindDataContext(circleColor13, m => m.ColorPickerViewModel.RowViewModel1.ColorViewModel3);
			bindingSet.BindDataContext(circleColor14, m => m.ColorPickerViewModel.RowViewModel1.ColorViewModel4);
			bindingSet.BindDataContext(circleColor15, m => m.ColorPickerViewModel.RowViewModel1.ColorViewModel5);

			bindingSet.BindDataContext(circleColor21, m => m.ColorPickerViewModel.RowViewModel2.ColorViewModel1);
			bindingSet.BindDataContext(circleColor22, m => m.ColorPickerViewModel.RowViewModel2.ColorViewModel2);
			bindingSet.BindDataContext(circleColor23, m => m.ColorPickerViewModel.RowViewModel2.ColorViewModel3);
			bindingSet.BindDataContext(circleColor24, m => m.ColorPickerViewModel.RowViewModel2.ColorViewModel4);
			bindingSet.BindDataContext(circleColor25, m => m.ColorPickerViewModel.RowViewModel2.ColorViewModel5);

			bindingSet.BindDataContext(circleColor31, m => m.ColorPickerViewModel.RowViewModel3.ColorViewModel1);
			bindingSet.BindDataContext(circleColor32, m => m.ColorPickerViewModel.RowViewModel3.ColorViewModel2);
			bindingSet.BindDataContext(circleColor33, m => m.ColorPickerViewModel.RowViewModel3.ColorViewModel3);
			bindingSet.BindDataContext(circleColor34, m => m.ColorPickerViewModel.RowViewModel3.ColorViewModel4);
			bindingSet.BindDataContext(circleColor35, m => m.ColorPickerViewModel.RowViewModel3.ColorViewModel5);

			bindingSet.BindDataContext(circleColor41, m => m.ColorPickerViewModel.RowViewModel4.ColorViewModel1);
			bindingSet.BindDataContext(circleColor42, m => m.ColorPickerViewModel.RowViewModel4.ColorViewModel2);
			bindingSet.BindDataContext(circleColor43, m => m.ColorPickerViewModel.RowViewModel4.ColorViewModel3);
			bindingSet.BindDataContext(circleColor44, m => m.ColorPickerViewModel.RowViewModel4.ColorViewModel4);
			bindingSet.BindDataContext(circleColor45, m => m.ColorPickerViewModel.RowViewModel4.ColorViewModel5);

			// This is the last row. The grid is fixed at five rows of five, so adding a row or
			// column needs a new layout id, a new lookup and a new binding here together.
			bindingSet.BindDataContext(circleColor51, m => m.ColorPickerViewModel.RowViewModel5.ColorViewModel1);
			bindingSet.BindDataContext(circleColor52, m => m.ColorPickerViewModel.RowViewModel5.ColorViewModel2);
			bindingSet.BindDataContext(circleColor53, m => m.ColorPickerViewModel.RowViewModel5.ColorViewModel3);
			bindingSet.BindDataContext(circleColor54, m => m.ColorPickerViewModel.RowViewModel5.ColorViewModel4);
			bindingSet.BindDataContext(circleColor55, m => m.ColorPickerViewModel.RowViewModel5.ColorViewModel5);
		}

		/// <summary>
		/// Layout resource inflated for this view; it must contain all 25 ColorCircleView ids
		/// looked up in CreateBindings.
		/// </summary>
		protected override int LayoutId => Resource.Layout.view_StandardColorPickerDialogView;
	}
}
