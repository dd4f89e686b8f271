using System.Collections.Specialized;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Collections;
using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Stacks the chart's panels top-down: the main panel first, then one indicator panel per
    /// indicator panel view model, in the collection's order. The main panel takes
    /// MainPanelWeight shares of the height and each indicator panel one share.
    /// </summary>
    public class ChartPanelsView : LinearLayout
    {
        private const float MainPanelWeight = 3;
        private const float IndicatorPanelWeight = 1;

        private MainPanelView _mainPanelView;
        private ObservableCollectionWithAsserts<IIndicatorPanelViewModel> _indicators;

        public ChartPanelsView(Context context) : this(context, null)
        {
        }

        public ChartPanelsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
        }

        [MvxSetToNullAfterBinding]
        public IMainPanelViewModel MainPanelViewModel
        {
            get => _mainPanelView?.DataContext;
            [UsedImplicitly]
            set
            {
                ThreadAssert.IsUI();

                if (_mainPanelView == null)
                {
                    // Created on first use and kept as the first child; only its data context
                    // follows the view model.
                    _mainPanelView = new MainPanelView(Context, null);
                    AddView(_mainPanelView, 0, CreatePanelLayoutParams(MainPanelWeight));
                }

                _mainPanelView.DataContext = value;
            }
        }

        /// <summary>
        /// The indicator panels follow the collection: added, removed and moved items add, remove
        /// and rebuild panels; a new collection, including null, rebuilds them all.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public ObservableCollectionWithAsserts<IIndicatorPanelViewModel> Indicators
        {
            get => _indicators;
            [UsedImplicitly]
            set
            {
                ThreadAssert.IsUI();

                if (_indicators != null)
                {
                    _indicators.CollectionChanged -= OnIndicatorsChanged;
                }

                _indicators = value;

                if (_indicators != null)
                {
                    _indicators.CollectionChanged += OnIndicatorsChanged;
                }

                ResetIndicatorPanels();
            }
        }

        private int FirstIndicatorPanelIndex => _mainPanelView == null ? 0 : 1;

        private void OnIndicatorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ThreadAssert.IsUI();

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    var index = e.NewStartingIndex;
                    foreach (IIndicatorPanelViewModel viewModel in e.NewItems)
                    {
                        AddIndicatorPanel(viewModel, index++);
                    }
                    return;

                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    for (var i = 0; i < e.OldItems.Count; i++)
                    {
                        RemoveIndicatorPanelAt(e.OldStartingIndex);
                    }
                    return;

                default:
                    ResetIndicatorPanels();
                    return;
            }
        }

        private void ResetIndicatorPanels()
        {
            while (ChildCount > FirstIndicatorPanelIndex)
            {
                RemoveIndicatorPanelAt(ChildCount - 1 - FirstIndicatorPanelIndex);
            }

            if (_indicators == null)
            {
                return;
            }

            for (var i = 0; i < _indicators.Count; i++)
            {
                AddIndicatorPanel(_indicators[i], i);
            }
        }

        private void AddIndicatorPanel(IIndicatorPanelViewModel viewModel, int indicatorIndex)
        {
            var panelView = new IndicatorPanelView(Context, null) { DataContext = viewModel };
            AddView(panelView, FirstIndicatorPanelIndex + indicatorIndex, CreatePanelLayoutParams(IndicatorPanelWeight));
        }

        /// <summary>
        /// The removed panel loses its data context first, so it disposes its controllers and
        /// drops its bindings to the view model.
        /// </summary>
        private void RemoveIndicatorPanelAt(int indicatorIndex)
        {
            var childIndex = FirstIndicatorPanelIndex + indicatorIndex;
            if (GetChildAt(childIndex) is IndicatorPanelView panelView)
            {
                panelView.DataContext = null;
            }

            RemoveViewAt(childIndex);
        }

        private static LayoutParams CreatePanelLayoutParams(float weight) =>
            new LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, weight);
    }
}
