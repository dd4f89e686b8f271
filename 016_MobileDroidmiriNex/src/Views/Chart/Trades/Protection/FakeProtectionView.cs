/*
 * Frame layout that hosts one FakeProtectionDetailsView and binds it to an
 * IChartProtectionViewModel. AddSubviews creates the child, and CreateBindings then wires the
 * child's setters, bounds and dirty price to the view model, so the child must exist before the
 * bindings are made.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    [Register("mirinex.FakeProtectionView")]
    public class FakeProtectionView : BindableFrameLayout<FakeProtectionView, IChartProtectionViewModel>
    {
        public FakeProtectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #region Subviews

        private FakeProtectionDetailsView FakeProtectionDetailsView { get; set; }

        #endregion

        #region Overrides of BindableFrameLayout<FakeProtectionView,IChartProtectionViewModel>

        /// <summary>
        /// Asks the base layout for the highest inflation priority.
        /// </summary>
        protected override InflatePriority InflatePriority => InflatePriority.Highest;

        protected override void AddSubviews()
        {
            if (Context == null)
            {
                return;
            }

            // Built with no attribute set, so its dimensions and colours come from ApplyStyles
            // when it is attached.
            FakeProtectionDetailsView = new FakeProtectionDetailsView(Context, null);
            AddView(FakeProtectionDetailsView);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FakeProtectionView, IChartProtectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // PanelContext uses the nullify-on-dispose binding, which clears the property and so
            // detaches the child's transformation listener. The background colour is converted
            // from the view-model colour to an Android Color. BindBounds and
            // BindProtectionDirtyPrice receive the whole view model.
            bindingSet.BindBounds(FakeProtectionDetailsView, vm => vm)
                .BindOneWayNullifyOnDispose(FakeProtectionDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.DirectionCoefficient = value, vm => vm.DirectionCoefficient)
                .BindProtectionDirtyPrice(FakeProtectionDetailsView, vm => vm)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.EntryPrice = value, vm => vm.EntryPrice)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.Title = value, vm => vm.ProtectionDetails.Title)
                .BindOneWay(FakeProtectionDetailsView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
        }

        #endregion
    }
}
