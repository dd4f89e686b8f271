/*
 * Shows an "account created" entry in the blotter list, filling a row's widgets from an
 * IAccountCreatedItemViewModel. CreateBindings adds bindings for the title, time, deposit
 * currency, leverage and account type text, plus two images picked by IsLive. Localize sets the
 * three fixed caption labels from MobileStrings once per view. Both are overrides that call the
 * base version first, so the base holder's own bindings and labels stay in place.
 */
using System;
using Android.Widget;
using cTrader;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Items;
using Mobile.ViewModels.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Blotter.Items.EconomicCalendar;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class AccountCreatedItemViewHolder : BaseRecyclerViewHolder<IAccountCreatedItemViewModel>
    {
        public AccountCreatedItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// The base bindings are added first, and this holder's bindings are chained onto the same
        /// set. The time comes from the nested path TimeViewModel.Value, so it follows that nested
        /// view model rather than a plain property.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAccountCreatedItemViewModel>, IAccountCreatedItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title)

                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)

                .BindText(DepositCurrencyValueTextView, vm => vm.DepositCurrency)

                .BindText(LeverageValueTextView, vm => vm.Leverage)

                .BindText(AccountTypeValueTextView, vm => vm.AccountTypeString);

            // IsLive picks between two images for each widget. For example, true gives
            // icn_currency_blotter_live on the icon and icn_currency_blotter_item_live on the
            // account image. False gives the two demo drawables.
            bindingSet
                .BindDrawableId(IconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.icn_currency_blotter_live : Resource.Drawable.icn_currency_blotter_demo)

                .BindDrawableId(AccountCreatedImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.icn_currency_blotter_item_live : Resource.Drawable.icn_currency_blotter_item_demo);
        }

        /// <summary>
        /// Only the caption labels are set here. The matching value labels are filled by the
        /// bindings above.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            DepositCurrencyTitleTextView.Text = MobileStrings.Currency;
            LeverageTitleTextView.Text = MobileStrings.Leverage;
            AccountTypeTitleTextView.Text = MobileStrings.Type;
        }

        #region Widgets

        /// <summary>
        /// Each widget property calls FindViewById every time it is read, so this class holds no
        /// widget references.
        /// </summary>
        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.image_blotter_item_deposit);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.text_blotter_item_title);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.text_blotter_item_time_short);
        private ImageView AccountCreatedImageView => FindViewById<ImageView>(Resource.Id.image_blotter_item_account_created);
        private TextView DepositCurrencyTitleTextView => FindViewById<TextView>(Resource.Id.text_deposit_currency_title);
        private TextView DepositCurrencyValueTextView => FindViewById<TextView>(Resource.Id.text_deposit_currency_value);

        private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.text_leverage_title);
        private TextView LeverageValueTextView=> FindViewById<TextView>(Resource.Id.text_leverage_value);

        private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.text_account_type_title);
        private TextView AccountTypeValueTextView => FindViewById<TextView>(Resource.Id.text_account_type_value);

        #endregion
    }
}
