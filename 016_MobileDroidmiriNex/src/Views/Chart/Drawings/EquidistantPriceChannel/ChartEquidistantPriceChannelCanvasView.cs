/*
 * Draws an equidistant price channel on an Android canvas from bound line and marker view models.
 * Setting Lines or Markers moves the event handlers from the old collection to the new one and
 * then redraws. After that, a PropertyChanged on any line or marker, or an Updated event from a
 * line's Segment, calls Invalidate so that OnDraw repaints. While selected, auras are painted
 * first, then the lines, then the markers on top; otherwise only the lines are drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.Shapes;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.EquidistantPriceChannel
{
    public class ChartEquidistantPriceChannelCanvasView : ViewWithMemoryTracking
    {
        #region Fields

        /// <summary>
        /// Color of the highlight painted behind lines and markers while IsSelected is true.
        /// </summary>
        private Color _auraColor;

        private bool _isSelected;

        /// <summary>
        /// Starts as an empty array, not null, so there is a sequence to iterate before binding.
        /// </summary>
        private IEnumerable<ILineShapeViewModel> _lines = new ILineShapeViewModel[0];

        private IEnumerable<IMarkerViewModel> _markers;

        #endregion

        #region Constructors

        public ChartEquidistantPriceChannelCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion

        #region Properties

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;

                Invalidate();
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable<ILineShapeViewModel> Lines
        {
            get => _lines;
            set
            {
                // Assigning the same collection instance returns here, so it does not unsubscribe,
                // resubscribe and redraw for nothing.
                if (Equals(_lines, value))
                    return;

                // Handlers come off the old items before the field changes; otherwise the old view
                // models would keep invalidating this view and keep it referenced through their
                // events.
                UnsubscribeOnPropertyChanged(_lines);

                _lines = value;

                SubscribeOnPropertyChanged(_lines);

                Invalidate();
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable<IMarkerViewModel> Markers
        {
            get => _markers;
            set
            {
                // Same rule as Lines: reassigning the current instance is a no-op.
                if (Equals(_markers, value))
                    return;

                UnsubscribeOnPropertyChanged(_markers);

                _markers = value;

                SubscribeOnPropertyChanged(_markers);

                Invalidate();
            }
        }

        public Color AuraColor
        {
            get => _auraColor;
            [UsedImplicitly]
            set
            {
                _auraColor = value;

                Invalidate();
            }
        }

        #endregion

        #region Methods

        protected override void OnDraw(Canvas canvas)
        {
            // Nothing is drawn, not even the lines, until Markers has been bound to a non-null
            // collection.
            if (canvas == null || Markers == null)
                return;

            // Auras go down first so the lines and markers painted afterwards sit on top of the
            // highlight.
            if (IsSelected)
            {
                foreach (var marker in Markers)
                {
                    MarkerDrawer.DrawAura(canvas, AuraColor, marker);
                }

                foreach (var lineShape in Lines)
                {
                    LineShapeDrawer.DrawAura(canvas, AuraColor, lineShape);
                }
            }

            foreach (var lineShape in Lines)
            {
                LineShapeDrawer.Draw(canvas, lineShape);
            }

            // Markers are painted only while selected, and last, so they cover the line ends.
            if (IsSelected)
            {
                foreach (var marker in Markers)
                {
                    MarkerDrawer.Draw(canvas, marker);
                }
            }
        }

        /// <summary>
        /// Each line needs a non-null Segment, because its Updated event is hooked alongside
        /// PropertyChanged.
        /// </summary>
        private void SubscribeOnPropertyChanged(IEnumerable<ILineShapeViewModel> lines)
        {
            if (lines == null)
                return;

            foreach (var lineShapeViewModel in lines)
            {
                lineShapeViewModel.PropertyChanged += OnShapeChanged;
                lineShapeViewModel.Segment.Updated += OnSegmentUpdated;
            }
        }

        /// <summary>
        /// Removes exactly the two handlers added by the matching subscribe method, from the items
        /// the collection yields now.
        /// </summary>
        private void UnsubscribeOnPropertyChanged(IEnumerable<ILineShapeViewModel> lines)
        {
            if (lines == null)
                return;

            foreach (var lineShapeViewModel in lines)
            {
                lineShapeViewModel.PropertyChanged -= OnShapeChanged;
                lineShapeViewModel.Segment.Updated -= OnSegmentUpdated;
            }
        }

        /// <summary>
        /// Markers raise only PropertyChanged here; they have no segment event to hook.
        /// </summary>
        private void SubscribeOnPropertyChanged(IEnumerable<IMarkerViewModel> markers)
        {
            if (markers == null)
                return;

            foreach (var lineShapeViewModel in markers)
            {
                lineShapeViewModel.PropertyChanged += OnShapeChanged;
            }
        }

        private void UnsubscribeOnPropertyChanged(IEnumerable<IMarkerViewModel> markers)
        {
            if (markers == null)
                return;

            foreach (var lineShapeViewModel in markers)
            {
                lineShapeViewModel.PropertyChanged -= OnShapeChanged;
            }
        }

        /// <summary>
        /// The sender and the property name are ignored: any change on any line or marker repaints
        /// the whole channel.
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        private void OnShapeChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        private void OnSegmentUpdated()
        {
            Invalidate();
        }

        #endregion
    }
}
