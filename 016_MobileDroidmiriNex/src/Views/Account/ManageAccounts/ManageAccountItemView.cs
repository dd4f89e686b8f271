/*
 * Implements a reusable menu row for the account screens. It is a ConstraintLayout that inflates
 * its own child layout and exposes the title, subtitle, start icon and optional end icon as plain
 * properties and methods. Callers set the icons once after inflation, then drive the text and the
 * end icon's visibility directly or through bindings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view as
    /// mirinex.ManageAccountItemView.
    /// </summary>
    [Register("mirinex.ManageAccountItemView")]
    public class ManageAccountItemView : ConstraintLayout
    {
        private bool _isLinkIconVisible;

        /// <summary>
        /// This (Context, IAttributeSet) constructor is the one used when the row is declared in
        /// layout XML. The inflated children are attached to this view, which is why the private
        /// getters below can find them.
        /// </summary>
        public ManageAccountItemView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.ManageAccountItemView, this, true);
        }

        public string Title
        {
            get => TitleTextView.Text;
            set => TitleTextView.Text = value;
        }

        public string Subtitle
        {
            get => SubtitleTextView.Text;
            set => SubtitleTextView.Text = value;
        }

        public bool IsLinkIconVisible
        {
            get => _isLinkIconVisible;
            set
            {
                // The field only records the last value assigned. The end icon's actual state is
                // set here: true gives Visible, and false gives Gone so that the row gives up the
                // icon's space.
                _isLinkIconVisible = value;
                EndDrawable.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public void SetStartDrawable(int drawableId)
        {
            StartDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }

        public void SetOptionalEndDrawable(int drawableId)
        {
            EndDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }

        public void HideSubtitle()
        {
            SubtitleTextView.Visibility = ViewStates.Gone;
        }

        private AppCompatImageView StartDrawable => FindViewById<AppCompatImageView>(Resource.Id.StartDrawableAppCompatImageView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.SubtitleTextView);
        private AppCompatImageView EndDrawable => FindViewById<AppCompatImageView>(Resource.Id.EndDrawableAppCompatImageView);
    }
}
