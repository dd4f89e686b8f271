/*
 * Pushes a view's width and height into a size provider. It subscribes on construction and
 * forwards the current size at once; Dispose unsubscribes. The provider is cast to the concrete
 * SizeProvider, so any other ISizeProvider implementation throws InvalidCastException.
 */
using System;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.MvcAbstractions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Chart;

public class SizeController : IDisposable
{
    private readonly IViewWithSize _view;
    private readonly SizeProvider _sizeProvider;
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SizeController");

    public SizeController(IViewWithSize view, [NotNull] ISizeProvider sizeProvider)
    {
        _view = view;

        _view.SizeChanged += OnSizeChanged;

        _sizeProvider = (SizeProvider)sizeProvider;

        OnSizeChanged();
    }

    private void OnSizeChanged()
    {
        var width = _view.Width;
        var height = _view.Height;

        // A NaN size is only logged; the provider keeps its old values and raises no event.
        if (double.IsNaN(width) || double.IsNaN(height))
        {
            _logger.Error($"_view width or height is NaN");
            return;
        }

        // Values are stored before the event is raised, so listeners read the new size.
        _sizeProvider.SetWidthAndHeight(width, height);
        _sizeProvider.RaiseSizeChanged();
    }

    public void Dispose()
    {
        _view.SizeChanged -= OnSizeChanged;
    }
}
