/*
 * Frame that inflates a layout with a text view and shows the android:text value from XML in it.
 * Text can be changed later.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls {
    [Register("mobile.droid.ctrader.views.controls.InfoMessage")]
    public class InfoMessage : FrameLayout {
        private static readonly int[] _attributes = {Android.Resource.Attribute.Text};
        private string _text;

        public InfoMessage(Context context, IAttributeSet attrs) : base(context, attrs) {
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs, _attributes)) {
                // The text is read before inflating. The Text setter then pushes it into the
                // inflated text view.
                var xmlText = typedArray.GetText(0);
                LayoutInflater.From(context).Inflate(Resource.Layout.info_message, this, true);
                Text = xmlText;
            }
        }

        public string Text {
            get => _text;
            set {
                // Equal text skips the view lookup.
                if (_text == value)
                    return;

                _text = value;
                FindViewById<TextView>(Resource.Id.textView).Text = value;
            }
        }
    }
}
