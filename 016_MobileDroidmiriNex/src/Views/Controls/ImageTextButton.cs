/*
 * A composite button built from an inflated layout. The constructor reads six XML attributes,
 * inflates the layout into this view, and then applies the image, text, caps, line limit and
 * start/end padding to child views it finds by id. Enabled is passed down to the inner Button.
 * While the view is attached, clicks on the inner Button are raised again as clicks of this view
 * through PerformClick. Child views are not cached, so every property access runs a new
 * FindViewById.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Extensions;
using TypedArray = Android.Content.Res.TypedArray;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.ImageTextButton")]
    public sealed class ImageTextButton : LinearLayout
    {
        /// <summary>
        /// The position of each attribute in this array must match the AttributesIndexes value used
        /// to read it. If one is reordered without the other, the code reads the wrong attribute.
        /// </summary>
        private static readonly int[] _attributes =
        {
            Resource.Attribute.src,
            Android.Resource.Attribute.Text,
            Android.Resource.Attribute.PaddingStart,
            Android.Resource.Attribute.PaddingEnd,
            Android.Resource.Attribute.TextAllCaps,
            Android.Resource.Attribute.MaxLines
        };

        private enum AttributesIndexes
        {
            SourceResId = 0,
            Text = 1,
            PaddingStart = 2,
            PaddingEnd = 3,
            AllCaps = 4,
            MaxLines = 5
        }

        public ImageTextButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // All attribute values are read into locals before inflating. The using block disposes
            // the typed-array wrapper once the children have been configured.
            using (AndroidContextExtensions.DisposableTypedArray attributes = context.ObtainUnsortedStyledAttributes(attrs, _attributes))
            {
                Drawable drawable = GetImageDrawable(context, attributes.Array);
                string text = attributes.GetText((int)AttributesIndexes.Text);
                int paddingStart = attributes.GetDimensionPixelOffset((int)AttributesIndexes.PaddingStart, 0);
                int paddingEnd = attributes.GetDimensionPixelOffset((int)AttributesIndexes.PaddingEnd, 0);
                bool isAllCaps = attributes.GetBoolean((int)AttributesIndexes.AllCaps, false);
                // If the attribute is absent, the default of int.MaxValue leaves the text with no
                // practical line limit.
                int maxLines = attributes.GetInteger((int)AttributesIndexes.MaxLines, int.MaxValue);

                // Inflates with attachToRoot true, so the child ids become descendants of this
                // view. If From returns null, nothing is inflated, every child lookup below
                // returns null, and the null checks skip the setup.
                LayoutInflater.From(context)?.Inflate(Resource.Layout.keyless_control_image_text_button, this, true);

                SetImageDrawableIfNeeded(drawable);

                if (TextView != null)
                {
                    TextView.Text = text;
                    TextView.SetAllCaps(isAllCaps);
                    TextView.SetMaxLines(maxLines);
                }

                // Only the start and end padding come from the attributes. Top and bottom keep the
                // values the container already has from the layout.
                Container?.SetPaddingRelative(paddingStart, Container.PaddingTop, paddingEnd, Container.PaddingBottom);
            }
        }

        /// <summary>
        /// The setter updates both this layout and the inner Button, because the inner Button is
        /// the view that actually takes the touch.
        /// </summary>
        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;

                if (Button != null)
                {
                    Button.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Returns null when the text view is not found. Setting the text in that case does
        /// nothing.
        /// </summary>
        public string Text
        {
            get => TextView?.Text;
            set
            {
                if (TextView != null)
                {
                    TextView.Text = value;
                }
            }
        }

        private void SetImageDrawableIfNeeded(Drawable drawable)
        {
            if (drawable != null)
            {
                ImageView?.SetImageDrawable(drawable);
            }
        }

        /// <summary>
        /// Each access runs a fresh lookup in the inflated hierarchy. Nothing is cached.
        /// </summary>
        private TextView TextView => FindViewById<TextView>(Resource.Id.ItbTextView);
        private LinearLayout Container => FindViewById<LinearLayout>(Resource.Id.ItbContainer);
        private Button Button => FindViewById<Button>(Resource.Id.ItbButton);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ItbImageView);

        /// <summary>
        /// A resource id of 0 means the src attribute was not set. The method then returns null, so
        /// SetImageDrawableIfNeeded leaves the layout's own image in place.
        /// </summary>
        private static Drawable GetImageDrawable(Context context, TypedArray attributes)
        {
            var iconResId = attributes.GetResourceId((int)AttributesIndexes.SourceResId, 0);
            return iconResId == 0 ? null : ContextCompat.GetDrawable(context, iconResId);
        }

        /// <summary>
        /// The handler is added here and removed in OnDetachedFromWindow, so it is attached once
        /// per attach cycle.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (Button != null)
            {
                Button.Click += OnClick;
            }
        }

        /// <summary>
        /// Raises the inner Button's click as a click on this view, so click listeners set on
        /// ImageTextButton fire.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            PerformClick();
        }

        protected override void OnDetachedFromWindow()
        {
            if (Button != null)
            {
                Button.Click -= OnClick;
            }

            base.OnDetachedFromWindow();
        }
    }
}
