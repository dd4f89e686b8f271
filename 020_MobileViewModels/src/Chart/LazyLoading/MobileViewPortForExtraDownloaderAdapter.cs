/*
 * Turns viewport changes into a nullable start index for the extra-data downloader. Each Changed
 * event copies the viewport's X coordinate index into StartIndex. The setter raises
 * StartIndexChanged only when the value differs from the current one. The subscription made in the
 * constructor lasts until Dispose.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Chart.LazyLoading
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMobileViewPortForExtraDownloaderAdapter))]
    public class MobileViewPortForExtraDownloaderAdapter : IMobileViewPortForExtraDownloaderAdapter
    {
        private readonly IViewPort _viewPort;
        private int? _startIndex;

        public MobileViewPortForExtraDownloaderAdapter(IViewPort viewPort)
        {
            _viewPort = viewPort;
            _viewPort.Changed += OnViewPortChanged;
        }

        public int? StartIndex
        {
            get
            {
                return _startIndex;
            }
            private set
            {
                // The setter asserts the UI thread, so the viewport's Changed event must be raised
                // on it.
                ThreadAssert.IsUI();
                // Repeated values are dropped: two viewport changes that both land on index 120
                // raise StartIndexChanged only once.
                if (_startIndex == value)
                {
                    return;
                }
                _startIndex = value;
                StartIndexChanged.Raise();
            }
        }

        public event Action StartIndexChanged;

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            // The changed-fields argument is ignored, so any kind of viewport change re-reads the
            // index.
            StartIndex = _viewPort.XCoordinate.Index;
        }

        public void Dispose()
        {
            _viewPort.Changed -= OnViewPortChanged;
        }
    }
}
