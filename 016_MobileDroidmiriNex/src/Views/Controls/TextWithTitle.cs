/*
 * A title-and-value label pair. The view inflates a layout with two TextViews and exposes Title
 * and Text as direct pass-throughs to them. An optional styleable attribute can override the
 * title's text color.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.TextWithTitle")]
    public class TextWithTitle : LinearLayout
    {
        private readonly TextView _titleTextView;
        private readonly TextView _valueTextView;

        public TextWithTitle(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using (var attributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.TextWithTitle))
            {
                // The default of 0 is transparent ARGB. When the attribute is absent, the layout's
                // own title color stays in place, and an explicitly transparent color is ignored
                // in the same way.
                var titleTextColor = attributes.GetColor(Resource.Styleable.TextWithTitle_TitleTextColor, 0);
                
                // Children are inflated with attachToRoot true, so the FindViewById calls below
                // search this view.
                LayoutInflater.From(Context).Inflate(Resource.Layout.control_text_with_title, this, true);

                _titleTextView = FindViewById<TextView>(Resource.Id.titleWithTextTitle);
                
                if (titleTextColor != Color.Transparent)
                {
                    _titleTextView.SetTextColor(titleTextColor);
                }

                _valueTextView = FindViewById<TextView>(Resource.Id.titleWithTextText);
            }
        }

        public string Title
        {
            get => _titleTextView.Text;
            set => _titleTextView.Text = value;
        }

        public string Text
        {
            get => _valueTextView.Text;
            set => _valueTextView.Text = value;
        }
    }
}
