/*
 * Compound view that renders one news entry bound to an INewsInfoViewModel: time, currency, flag,
 * name, volatility icon, actual, consensus and previous results, and an HTML description. Six
 * display flags let the host hide parts or cap line counts. Each setter stores its flag and calls
 * TryToUpdateViewingOptions, which writes the flags to the child views only once the layout is
 * inflated. OnLayoutReady calls it again so flags set earlier are not lost. Child views are looked
 * up by id on every property access rather than cached.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsInfoView : BindableConstraintView<NewsInfoView, INewsInfoViewModel>
    {
        public NewsInfoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.Time);

        private ImageView TimeImageView => FindViewById<ImageView>(Resource.Id.TimeImage);

        private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.Currency);

        private ImageView CountryImageView => FindViewById<ImageView>(Resource.Id.Country);

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.Name);

        private ImageView VolatilityImageView => FindViewById<ImageView>(Resource.Id.Volatility);

        private TextView VolatilityTextView => FindViewById<TextView>(Resource.Id.VolatilityTitle);

        private TextView ActualResultTextView => FindViewById<TextView>(Resource.Id.ActualResult);
        private TextView ActualResultTitleTextView => FindViewById<TextView>(Resource.Id.ActualResultTitle);

        private TextView ConsensusResultTextView => FindViewById<TextView>(Resource.Id.ConsensusResult);
        private TextView ConsensusResultTitleTextView => FindViewById<TextView>(Resource.Id.ConsensusResultTitle);

        private TextView PreviousResultTextView => FindViewById<TextView>(Resource.Id.PreviousResult);
        private TextView PreviousResultTitleTextView => FindViewById<TextView>(Resource.Id.PreviousResultTitle);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.Description);

        protected override int LayoutId => Resource.Layout.NewsInfo;

        /// <summary>
        /// Line caps used when the full-text flags are off: 6 lines for the description, 1 line for
        /// the name.
        /// </summary>
        private const int DescriptionMaxLinesCount = 6;
        private const int NameMaxLinesCount = 1;

        /// <summary>
        /// The only flag that defaults to false, so a NewsInfoView truncates its description unless
        /// the host opts in; all other flags start true.
        /// </summary>
        private bool _showFullDescription;

        public bool ShowDescription
        {
            get => _showDescription;

            set
            {
                _showDescription = value;
                TryToUpdateViewingOptions();
            }
        }

        public bool ShowFullDescription
        {
            get => _showFullDescription;

            set
            {
                _showFullDescription = value;
                TryToUpdateViewingOptions();
            }
        }

        private bool _showTime = true;
        public bool ShowTime
        {
            get => _showTime;

            set
            {
                _showTime = value;
                TryToUpdateViewingOptions();
            }
        }

        private bool _showName = true;
        public bool ShowName
        {
            get => _showName;

            set
            {
                _showName = value;
                TryToUpdateViewingOptions();
            }
        }

        private bool _showFlagAndCurrency = true;
        public bool ShowFlagAndCurrency
        {
            get => _showFlagAndCurrency;

            set
            {
                _showFlagAndCurrency = value;
                TryToUpdateViewingOptions();
            }
        }

        private bool _showFullName = true;
        private bool _showDescription = true;

        public bool ShowFullName
        {
            get => _showFullName;

            set
            {
                _showFullName = value;
                TryToUpdateViewingOptions();
            }
        }

        /// <summary>
        /// Pushes all six flags to the child views together, so setting one flag also reapplies the
        /// others. Before inflation the FindViewById-backed properties have nothing to find, hence
        /// the early return. Example: ShowFullDescription false gives SetMaxLines(6) on the
        /// description, and true gives int.MaxValue, which in effect removes the limit.
        /// </summary>
        private void TryToUpdateViewingOptions()
        {
            if (!IsLayoutInflated)
            {
                return;
            }

            DescriptionTextView.SetMaxLines(ShowFullDescription ? int.MaxValue : DescriptionMaxLinesCount);
            NameTextView.SetMaxLines(ShowFullName ? int.MaxValue : NameMaxLinesCount);

            DescriptionTextView.Visibility = ShowDescription.ToViewState();
            TimeTextView.Visibility = ShowTime.ToViewState();
            TimeImageView.Visibility = ShowTime.ToViewState();
            CountryImageView.Visibility = ShowFlagAndCurrency.ToViewState();
            CurrencyTextView.Visibility = ShowFlagAndCurrency.ToViewState();
            NameTextView.Visibility = ShowName.ToViewState();
        }

        /// <summary>
        /// After the base has run, replays any flags that were stored while the layout was not yet
        /// inflated.
        /// </summary>
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            TryToUpdateViewingOptions();
        }

        /// <summary>
        /// Binds the text fields directly from view-model strings, except HtmlDescription, which
        /// passes through HtmlStringFormatConverter first. CountryCode and Volatility are turned
        /// into drawable ids by converters for the two images. The volatility caption and the three
        /// result titles are not bound here; Localize fills them.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<NewsInfoView, INewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TimeTextView, vm => vm.UserDateTimeString)
                .BindText(CurrencyTextView, vm => vm.Currency)
                .BindText(NameTextView, vm => vm.Name)
                .BindText(ActualResultTextView, vm => vm.ActualResultString)
                .BindText(ConsensusResultTextView, vm => vm.ConsensusResultString)
                .BindText(PreviousResultTextView, vm => vm.PreviousResultString)
                .BindText(DescriptionTextView, vm => vm.HtmlDescription, HtmlStringFormatConverter.Instance);
            bindingSet.BindImageResourceFromId(CountryImageView, vm => vm.CountryCode, CountryCodeToFlagImageIdConverter.Instance);
            bindingSet.BindImageResourceFromId(VolatilityImageView, vm => vm.Volatility, VolatilityToImageIdConverter.Instance);
        }

        /// <summary>
        /// Sets fixed captions from localized strings. These do not depend on the view model, so
        /// they are kept out of the binding set.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            VolatilityTextView.Text = MobileStrings.Volatility;
            ActualResultTitleTextView.Text = MobileStrings.Actual;
            ConsensusResultTitleTextView.Text = MobileStrings.Consensus;
            PreviousResultTitleTextView.Text = MobileStrings.Previous;
        }
    }
}
