/*
 * Hosts the crosshair tool panel: it inflates a layout holding a primary crosshair, a measure
 * crosshair and a line view, then binds each child to parts of the panel view model. The measure
 * crosshair and the distance line take their stroke color from the same colors configuration
 * entry, so the line and the second crosshair share one color. Child views are looked up by id on
 * each access rather than kept in fields, so they are only reachable once the layout is in place.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Axises;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using MvvmCross.Platform;
using System.Linq.Expressions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Attributes;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    public class CrosshairToolPanelView : BindableView<CrosshairToolPanelView, ICrosshairToolPanelViewModel>
    {
        public bool ShowDateTimeLabel
        {
            // Write-only: forwards the flag to both crosshairs, skipping any child that the id
            // lookup does not find.
            set
            {
                if (PrimaryCrosshairView != null)
                    PrimaryCrosshairView.ShowDateTimeLabel = value;

                if (MeasureCrosshairView != null)
                    MeasureCrosshairView.ShowDateTimeLabel = value;
            }
        }
        
        public override InflatePriority InflatePriority { get; } = InflatePriority.Highest;

        protected override int LayoutId { get; } = Resource.Layout.CrosshairToolPanelLayout;
        
        public CrosshairToolPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CrosshairToolPanelView, ICrosshairToolPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each crosshair gets its own child view model as data context, so its inner bindings
            // resolve against that object and not the panel view model.
            bindingSet.BindDataContext(PrimaryCrosshairView, vm => vm.PrimaryCrosshairPanelViewModel);
            bindingSet.BindDataContext(MeasureCrosshairView, vm => vm.MeasureCrosshairPanelViewModel);
            // While measuring is off, the measure crosshair is Gone rather than just invisible, so
            // it takes no layout space.
            bindingSet.BindVisibility(MeasureCrosshairView, vm => vm.IsMeasureActive, VisibilityConverter.TrueToVisibleFalseToGoneConverter);
            bindingSet.BindOneWay(MeasureCrosshairView, (v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.CrosshairMeasureStroke);

            // Going through the PanelContext setter lets the line view subscribe to the context's
            // events, and assigning null there unsubscribes them again.
            bindingSet.BindOneWayNullifyOnDispose(DistanceMeasureLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
            bindingSet.BindOneWay(DistanceMeasureLineView, (v, value) => v.Color = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.CrosshairMeasureStroke);
        }

        private CrosshairView PrimaryCrosshairView => FindViewById<CrosshairView>(Resource.Id.PrimaryCrosshairView);
        
        private CrosshairView MeasureCrosshairView => FindViewById<CrosshairView>(Resource.Id.MeasureCrosshairView);
        
        private DistanceMeasureLineView DistanceMeasureLineView => FindViewById<DistanceMeasureLineView>(Resource.Id.DistanceMeasureLineView);
    }
}
