/*
 * Builds a horizontal price line from three child views in its layout: an aura, the price line
 * itself and an anchor point. All three are bound to the view model's price and panel context. The
 * aura and the anchor point are visible only while the line is selected. Colors come from the
 * shared configuration and are turned into Android colors before assignment.
 */
using Android.Content;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.HorizontalLine
{
    public class ChartHorizontalLineView : BindableView<ChartHorizontalLineView, IChartHorizontalLineViewModel>
    {
        protected override int LayoutId => Resource.Layout.ChartHorizontalLineView;

        public ChartHorizontalLineView(Context context) : base(context)
        {
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartHorizontalLineView, IChartHorizontalLineViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Visibility follows IsSelected, so the highlight appears only for the selected line.
            bindingSet.BindVisibility(AuraView, vm => vm.IsSelected);
            // A null price is mapped to 0 rather than left unset, so the aura is placed at price 0
            // until a real value arrives.
            bindingSet.BindOneWay(AuraView, (v, value) => v.Price = value ?? 0, vm => vm.Price);
            bindingSet.BindOneWayNullifyOnDispose(AuraView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            bindingSet.BindOneWay(AuraView, (v, value) => v.Color = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.DrawingAura);

            bindingSet.BindOneWayNullifyOnDispose(PriceLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            bindingSet.BindOneWay(PriceLineView, (v, value) => v.Price = value ?? 0, vm => vm.Price);
            bindingSet.BindOneWay(PriceLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
            // The view model's line parameters pass through LineParametersConverter before the
            // price line receives them.
            bindingSet.BindOneWay(PriceLineView, (v, value) => v.LineParameters = Converters.LineParametersConverter.Instance.Convert(value), vm => vm.LineParameters);

            bindingSet.BindOneWay(AnchorPointView, (v, value) => v.Price = value ?? 0, vm => vm.Price);
            bindingSet.BindOneWayNullifyOnDispose(AnchorPointView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            // Like the aura, the anchor point is visible only while the line is selected.
            bindingSet.BindVisibility(AnchorPointView, vm => vm.IsSelected);
        }

        /// <summary>
        /// Each of these child lookups runs FindViewById on every access; the ids must exist in the
        /// ChartHorizontalLineView layout.
        /// </summary>
        private ChartHorizontalLineAuraView AuraView => FindViewById<ChartHorizontalLineAuraView>(Resource.Id.auraView);

        private PriceLineView PriceLineView => FindViewById<PriceLineView>(Resource.Id.priceLineView);

        private ChartHorizontalLineAnchorPointView AnchorPointView => FindViewById<ChartHorizontalLineAnchorPointView>(Resource.Id.anchorPointView);
    }
}
