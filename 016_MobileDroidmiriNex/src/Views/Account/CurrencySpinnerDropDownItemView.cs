/*
 * Row view for the drop-down list of a currency spinner. Its data context is a bare currency name
 * string. The name is shown as text, and it is also passed through CurrencyNameToImageIdConverter
 * to choose the icon resource.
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
    public class CurrencySpinnerDropDownItemView : BaseListItemView<CurrencySpinnerDropDownItemView, string>
    {
        /// <summary>
        /// The constructor is private, so CreateAndInitialize is the only way to build this view,
        /// and Initialize always runs right after construction.
        /// </summary>
        private CurrencySpinnerDropDownItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static CurrencySpinnerDropDownItemView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
        {
            var result = new CurrencySpinnerDropDownItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
            result.Initialize();
            return result;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CurrencySpinnerDropDownItemView, string> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The lambda returns the string data context unchanged, so the text and the converter
            // both receive the currency name itself.
            bindingSet.BindText(CurrencyNameTextView, currencyName => currencyName)
                      .BindImageResourceFromId(CurrencyImageView, currencyName => currencyName, CurrencyNameToImageIdConverter.Instance);
        }

        /// <summary>
        /// The lookups go through Content, so they search the inflated row template rather than the
        /// item view wrapper.
        /// </summary>
        private TextView CurrencyNameTextView => Content.FindViewById<TextView>(Resource.Id.currency_name_textview);

        private ImageView CurrencyImageView => Content.FindViewById<ImageView>(Resource.Id.currency_image);
    }
}
