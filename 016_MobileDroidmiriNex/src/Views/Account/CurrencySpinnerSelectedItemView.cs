/*
 * View for the currency spinner's selected item, bound to a currency name string. Like the
 * drop-down row, it shows the name and an icon chosen by CurrencyNameToImageIdConverter. It also
 * binds the icon's visibility through CurrencyNameToIconVisibilityConverter, so the icon can be
 * hidden depending on the name. The drop-down row has no such binding.
 */
using Android.Content;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CurrencySpinnerSelectedItemView : BaseListItemView<CurrencySpinnerSelectedItemView, string>
    {
        /// <summary>
        /// The private constructor forces callers through CreateAndInitialize, which calls
        /// Initialize before it returns the view.
        /// </summary>
        private CurrencySpinnerSelectedItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static CurrencySpinnerSelectedItemView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
        {
            var result = new CurrencySpinnerSelectedItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
            result.Initialize();
            return result;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CurrencySpinnerSelectedItemView, string> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The same currency name feeds three bindings: the text, the image resource id and the
            // image visibility. Changing the data context updates all three together.
            bindingSet.BindText(CurrencyNameTextView, currencyName => currencyName)
                      .BindImageResourceFromId(CurrencyImageView, currencyName => currencyName, CurrencyNameToImageIdConverter.Instance)
                      .BindVisibility(CurrencyImageView, currencyName => currencyName, CurrencyNameToIconVisibilityConverter.Instance);
        }

        private TextView CurrencyNameTextView => Content.FindViewById<TextView>(Resource.Id.currency_name_textview);

        private ImageView CurrencyImageView => Content.FindViewById<ImageView>(Resource.Id.currency_image);
    }
}
