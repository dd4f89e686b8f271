/*
 * Draws the overscroll glow on the left or right edge of the chart using AndroidX
 * EdgeEffectCompat. Drag distances passed to SetOverScroll become pull deltas, and SetAbsorb
 * starts a glow from a fling velocity. Draw rotates the canvas so the effect lies along the chosen
 * side and raises RedrawRequired until the effect finishes. After that it releases and disposes
 * the effect. SetSize must be called before any pull, because pull distances are divided by the
 * stored width.
 */
using System;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class ChartEdgeEffect
    {
        private readonly Context _context;
        private int _height;
        private EdgeEffectCompat _leftEdgeEffect;
        /// <summary>
        /// Last pull distance as a fraction of width, shared by both sides. Each pull passes only
        /// the change from this value, and ReleaseOverScroll resets it to zero.
        /// </summary>
        private double _previousTotalDistance;
        private EdgeEffectCompat _rightEdgeEffect;
        private int _width;

        public ChartEdgeEffect(Context context)
        {
            _context = context;
        }

        public event Action RedrawRequired;

        public void SetSize(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public void Draw(Canvas canvas)
        {
            // Only one side is drawn per call: while a left effect exists, the right one is
            // skipped.
            if (_leftEdgeEffect != null)
            {
                if (!_leftEdgeEffect.IsFinished)
                {
                    canvas.Save();
                    // Translate to the bottom-left corner and rotate by 270° so the effect's top
                    // edge lies along the left side. Its width is then the chart height, which is
                    // why SetSize receives (_height, _width).
                    canvas.Translate(0, _height);
                    canvas.Rotate(270, 0, 0);
                    _leftEdgeEffect.SetSize(_height, _width);
                    _leftEdgeEffect.Draw(canvas);
                    canvas.Restore();

                    RedrawRequired.Raise();
                }
                else
                {
                    // Once finished, the effect is released, disposed and cleared, so the next
                    // pull or absorb creates a new one.
                    ReleaseOverScroll();
                    _leftEdgeEffect.Dispose();
                    _leftEdgeEffect = null;
                }
            }
            else if (_rightEdgeEffect != null)
            {
                if (!_rightEdgeEffect.IsFinished)
                {
                    canvas.Save();
                    // Translate to the top-right corner and rotate by 90° so the glow lies along
                    // the right side.
                    canvas.Translate(_width, 0);
                    canvas.Rotate(90, 0, 0);
                    _rightEdgeEffect.SetSize(_height, _width);
                    _rightEdgeEffect.Draw(canvas);
                    canvas.Restore();

                    RedrawRequired.Raise();
                }
                else
                {
                    ReleaseOverScroll();
                    _rightEdgeEffect.Dispose();
                    _rightEdgeEffect = null;
                }
            }
        }

        public void SetOverScroll(double absolutePixelDistance, OverScrollSide overScrollSide)
        {
            // Example: with width 1000, pulls of 100 px and then 150 px give distances 0.1 and
            // 0.15, so OnPull receives deltas of 0.1 and then 0.05.
            var distance = absolutePixelDistance / _width;
            var deltaDistance = distance - _previousTotalDistance;
            _previousTotalDistance = distance;

            if (overScrollSide == OverScrollSide.Left)
            {
                if (_leftEdgeEffect == null)
                    _leftEdgeEffect = new EdgeEffectCompat(_context);

                _leftEdgeEffect.OnPull((float) deltaDistance);
            }
            else
            {
                if (_rightEdgeEffect == null)
                    _rightEdgeEffect = new EdgeEffectCompat(_context);

                _rightEdgeEffect.OnPull((float) deltaDistance);
            }

            RedrawRequired.Raise();
        }

        public void SetAbsorb(int velocity, OverScrollSide overScrollSide)
        {
            // An absorb is ignored while any effect exists, so a fling cannot replace a glow
            // already on screen.
            if (_leftEdgeEffect != null || _rightEdgeEffect != null)
                return;

            if (overScrollSide == OverScrollSide.Left)
            {
                _leftEdgeEffect = new EdgeEffectCompat(_context);
                _leftEdgeEffect.OnAbsorb(velocity);
            }
            else
            {
                _rightEdgeEffect = new EdgeEffectCompat(_context);
                _rightEdgeEffect.OnAbsorb(velocity);
            }

            RedrawRequired.Raise();
        }

        public void ReleaseOverScroll()
        {
            _previousTotalDistance = 0;

            if (_leftEdgeEffect != null)
                _leftEdgeEffect.OnRelease();

            if (_rightEdgeEffect != null)
                _rightEdgeEffect.OnRelease();
        }
    }
}
