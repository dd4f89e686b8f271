/*
 * Exposes a horizontal line's optional price through a thread-safe field whose callback writes
 * each change back to the domain line; construction and disposal assert that they run on the main
 * thread.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;

using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Threading;

public class ChartHorizontalLineViewModel : ChartDrawingViewModel, IChartHorizontalLineViewModel
{
    /// <summary>
    /// Null means the line has no price yet; HorizontalLineInteractionStrategy treats that as
    /// needing a default location.
    /// </summary>
    private readonly IMobileThreadSafeField<double?> _price;

    public ChartHorizontalLineViewModel(
        IHorizontalLine horizontalLine,
        IPanelContext panelContext,
        ISelectedDrawingMainThreadService selectedDrawingMainThreadService,
        IOldLineParametersFactory lineParametersFactory)
        : base(
            horizontalLine,
            panelContext.ChartContext,
            selectedDrawingMainThreadService,
            lineParametersFactory)
    {
        ThreadAssert.IsMain();

        PanelContext = panelContext;

        _price = MobileThreadSafeFields.CreateMutable<double?>(
            this,
            horizontalLine.Price,
            (value) => horizontalLine.Price = value);
    }

    public IPanelContext PanelContext { get; }

    public double? Price
    {
        get => _price.Get();

        set => _price.Set(value);
    }

    public override void Dispose()
    {
        ThreadAssert.IsMain();

        _price.Dispose();

        base.Dispose();
    }
}
