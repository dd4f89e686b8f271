/*
 * Does the same job as the plain news row, for items that carry a picture. Title, time and summary
 * are bound as text, and taps on the row run the details command. The picture is bound from raw
 * bytes held by the item's ImageViewModel. A progress bar's visibility is tied to those same
 * bytes, so one property drives both the loading indicator and the image.
 */
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Blotter.Items.FxStreetNews;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Blotter.FxStreetNews
{
    public class FxStreetNewsItemWithImageViewHolder : BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>
    {
        public FxStreetNewsItemWithImageViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>, IFxStreetNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindClick(ItemView, vm => vm.ShowDetailsCommand)
                .BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
            ;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.fx_street_news_item_with_image_title_text_view);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.fx_street_news_item_with_image_time_text_view);

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view.
        /// </summary>
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.fx_street_news_item_with_image_image_view);

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.fx_street_news_item_with_image_summary_text_view);

        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.fx_street_news_item_with_image_image_loading_progress_bar);
    }
}
