/*
 * Publishes the four edges of a drawing area as pixel segments and keeps them in step with a
 * wrapped size provider. Width and height are forwarded from that provider. Update rebuilds the
 * edges and re-raises SizeChanged to this object's own listeners. It runs whenever the wrapped
 * provider raises SizeChanged, and once when the UI dispatcher runs the call queued in the
 * constructor. Dispose removes the handler and cancels the token passed with that queued call.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(global::Mobile.ViewModels.Chart.Panels.IBoundaryProvider))]
    public class BoundaryProvider : SizeProvider, IBoundaryProvider
    {
        private readonly ISizeProvider _sizeProvider;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Until the first Update runs, every edge has default endpoints and Boundaries is empty.
        /// </summary>
        public Segment Top { get; private set; } = new Segment(default, default);
        public Segment Left { get; private set; } = new Segment(default, default);
        public Segment Right { get; private set; } = new Segment(default, default);
        public Segment Bottom { get; private set; } = new Segment(default, default);
        public Segment[] Boundaries { get; private set; } = new Segment[0];

        public BoundaryProvider(ISizeProvider sizeProvider, IUIThreadDispatcher uiThreadDispatcher)
        {
            _sizeProvider = sizeProvider;
            _sizeProvider.SizeChanged += Update;
            // The first computation is dispatched rather than run inline, so the defaults stay in
            // place until the dispatcher executes it.
            uiThreadDispatcher.ExecuteAsync(Update, DispatcherPriority.Middle, _cancellationTokenSource.Token);
        }

        public override double WidthInPixels => _sizeProvider.WidthInPixels;

        public override double HeightInPixels => _sizeProvider.HeightInPixels;

        private void Update()
        {
            Top = new Segment(PixelCoordinates.Create(0, 0), PixelCoordinates.Create(WidthInPixels, 0));
            Bottom = new Segment(PixelCoordinates.Create(0, HeightInPixels), PixelCoordinates.Create(WidthInPixels, HeightInPixels));
            Left = new Segment(PixelCoordinates.Create(0, 0), PixelCoordinates.Create(0, HeightInPixels));
            Right = new Segment(PixelCoordinates.Create(WidthInPixels, 0), PixelCoordinates.Create(WidthInPixels, HeightInPixels));
            // The order is Top, Left, Right, Bottom; for a 200x100 area Top is (0,0)-(200,0) and
            // Right is (200,0)-(200,100).
            Boundaries = new[]
            {
                Top,
                Left,
                Right,
                Bottom
            };
            // Raised only after all edges and Boundaries are replaced, so listeners see a
            // consistent set.
            RaiseSizeChanged();
        }

        public void Dispose()
        {
            _sizeProvider.SizeChanged -= Update;
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
