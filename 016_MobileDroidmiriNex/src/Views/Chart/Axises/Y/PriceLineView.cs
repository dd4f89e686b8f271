/*
 * Extends the pixel price line so it follows a price. The y position is recomputed from the
 * panel's Y transformation whenever the price, the panel context or the price transformation
 * changes. Redraws go through SetPositionY, which invalidates only when the position moves or the
 * visibility changes.
 */
using Android.Content;
using Android.Runtime;
using Mobile.ViewModels.Chart.Context;
using MvvmCross.Binding.Attributes;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Chart.Axises.Y
{
    [Register("ctrader.PriceLineView")]
    public class PriceLineView : PixelPriceLineView, IPriceTransformationChangedListener
    {
        private IPanelContext _panelContext;

        public PriceLineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        [MvxSetToNullAfterBinding]
        public override IPanelContext PanelContext
        {
            // Overrides the base property with its own field, so base members that read
            // PanelContext, such as the price formatting, see this value.
            get => _panelContext;
            set
            {
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);

                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                UpdatePriceInPixel();
            }
        }

        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        private void UpdatePriceInPixel()
        {
            float pixel = GetPriceInPixel();
            SetPositionY(pixel);
        }

        protected override void OnPriceChanged()
        {
            base.OnPriceChanged();
            UpdatePriceInPixel();
        }

        private float GetPriceInPixel()
        {
            var yTransformation = PanelContext?.YTransformation;
            if (yTransformation == null || Price == null)
            {
                // -1 lies outside 0..Height, so the base view draws nothing.
                return -1;
            }

            return (float) yTransformation.GetPixelByPrice(Price.Value);
        }
    }
}
