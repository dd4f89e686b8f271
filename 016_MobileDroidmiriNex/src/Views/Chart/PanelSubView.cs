/*
 * Base for chart sub-views that redraw when their panel view model asks for it. Setting
 * PanelViewModel moves the RedrawRequired and FlingFinished subscriptions from the old model to
 * the new one; both handlers are Invalidate, which runs inside a trace measure. The sealed OnDraw
 * checks the fling, view-model and permission conditions before calling the subclass's
 * DrawOnCanvas.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.miriNex.Logs;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Services.Performance;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Performance;
using MvvmCross.Binding.Attributes;
using Canvas = Android.Graphics.Canvas;

namespace Mobile.Droid.miriNex.Views.Chart;

public abstract class PanelSubView : ViewWithLogs
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("PanelSubView");
    private IPanelViewModel _panelViewModel;

    protected PanelSubView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    /// <summary>
    /// Yields false when no view model is set.
    /// </summary>
    protected bool IsInFlingMode => PanelViewModel?.ChartContext.FlingEffect.IsInProgress ?? false;

    [MvxSetToNullAfterBinding]
    public IPanelViewModel PanelViewModel
    {
        get => _panelViewModel;
        set
        {
            // Unsubscribes from the old model first, so it no longer invalidates this view after
            // being replaced.
            if (_panelViewModel != null)
            {
                _panelViewModel.RedrawRequired -= Invalidate;
                _panelViewModel.ChartContext.FlingEffect.FlingFinished -= Invalidate;
            }

            _panelViewModel = value;

            if (_panelViewModel != null)
            {
                _panelViewModel.RedrawRequired += Invalidate;
                // Redraws when a fling ends, so a view that skipped drawing during the fling
                // catches up.
                _panelViewModel.ChartContext.FlingEffect.FlingFinished += Invalidate;
            }
        }
    }

    protected abstract bool DrawInFlingMode { get; }
    protected abstract bool IsDrawAllowed { get; }

    public override void Invalidate()
    {
        using (SystemTrace.Measure(Helper.Info()))
        {
            base.Invalidate();
        }
    }

    protected sealed override void OnDraw(Canvas canvas)
    {
        // && binds tighter than ||. For example, a fling in progress with DrawInFlingMode true, a
        // view model set and drawing allowed falls through and draws.
        if (IsInFlingMode && !DrawInFlingMode
            || PanelViewModel == null
            || !IsDrawAllowed)
        {
            return;
        }

        base.OnDraw(canvas);

        if (canvas == null)
        {
            _logger.Error("Canvas is null");
            return;
        }

        DrawOnCanvas(canvas);
    }

    protected abstract void DrawOnCanvas(Android.Graphics.Canvas canvas);
}
