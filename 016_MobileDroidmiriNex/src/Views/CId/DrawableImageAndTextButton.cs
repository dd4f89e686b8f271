/*
 * Builds a compound button from a LinearLayout that inflates an inner Button, ImageView and
 * TextView. The constructor reads src, text and customBackground from the layout attributes before
 * inflating, then pushes them into the inner views. Clicks on the inner Button are forwarded to
 * PerformClick on this outer view, so click handlers and bindings set on the outer control fire.
 * Enabled is mirrored onto the inner Button.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("ctrader.DrawableImageAndTextButton")]
    public class DrawableImageAndTextButton : LinearLayout
    {
        private int _drawableId;

        private int _backgroundDrawableId;
        
        [CanBeNull]
        private string _text;

        public DrawableImageAndTextButton([NotNull] Context context, [NotNull] IAttributeSet attrs) : base(context, attrs)
        {
            ReadAttributes(context, attrs);

            LayoutInflater.From(context).Inflate(Resource.Layout.DrawableImageAndTextButton, this, true);
            SetupControls(context);
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                Button.Enabled = value;
            }
        }

        [CanBeNull]
        public string Text
        {
            [UsedImplicitly]
            get => TextView.Text;
            // Text reads and writes the inner TextView directly, and anything set here shows in
            // capitals because SetupControls turned on all caps.
            set => TextView.Text = value;
        }

        private void ReadAttributes([NotNull] Context context, [NotNull] IAttributeSet attrs)
        {
            // The indexes 0, 1 and 2 below follow the order of this array, not the attribute ids.
            using (var attributes = context.ObtainUnsortedStyledAttributes(attrs, new []{ Android.Resource.Attribute.Src, Android.Resource.Attribute.Text , Resource.Attribute.customBackground }))
            {
                _drawableId = attributes.GetResourceId(0, 0);
                _text = attributes.GetText(1);
                _backgroundDrawableId = attributes.GetResourceId(2, 0);
            }
        }

        private void SetupControls([NotNull] Context context)
        {
            ImageView.SetImageDrawable(GetImageDrawable(context));
            TextView.Text = _text;
            TextView.SetAllCaps(true);

            // A customBackground of 0 means the attribute was absent, so the inflated button keeps
            // its layout background.
            if (_backgroundDrawableId != 0)
            {
                Button.SetBackgroundResource(_backgroundDrawableId);
            }
        }
        
        [NotNull]
        private Drawable GetImageDrawable([NotNull] Context context)
        {
            return ContextCompat.GetDrawable(context, _drawableId);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Subscribing on attach and unsubscribing on detach keeps exactly one handler, even
            // when the view is detached and reattached.
            Button.Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            Button.Click -= OnClick;

            base.OnDetachedFromWindow();
        }

        private void OnClick(object sender, System.EventArgs e)
        {
            PerformClick();
        }
        
        [NotNull]
        private TextView TextView => FindViewById<TextView>(Resource.Id.TextView);

        [NotNull]
        private Button Button => FindViewById<Button>(Resource.Id.Button);

        [NotNull]
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);
    }
}
