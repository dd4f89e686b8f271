/*
 * Chooses the layout and view holder for each entry of the news list by its view model type. News
 * items map to the template_news_info layout and NewsInfoViewHolder, and headers map to the header
 * template and HeaderNewsInfoViewHolder. Both dictionaries are keyed by the kind GetItemKind
 * returns, so a new kind needs an entry in each of them.
 */
using System;
using System.Collections.Generic;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsItemTemplateSelector : TemplateSelectorBase<NewsInfoTypeKind>
    {
        protected override NewsInfoTypeKind GetItemKind(object item)
        {
            // INewsInfoViewModel is tested first, so an object that implements both interfaces is
            // treated as a plain news item.
            if (item is INewsInfoViewModel)
            {
                return NewsInfoTypeKind.NewsInfo;
            }

            if (item is IHeaderNewsInfoViewModel)
            {
                return NewsInfoTypeKind.NewsInfoHeader;
            }


            // Any other type throws here. A null item fails both type tests and then throws a
            // NullReferenceException at GetType.
            throw new InvalidOperationException(string.Format("Can't determinate type kind for {0}", item.GetType()));
        }

        protected override bool IsViewClickable { get { return true; } }

        protected override Dictionary<NewsInfoTypeKind, int> ViewKindToLayoutIdDictionary { get; } = new Dictionary<NewsInfoTypeKind, int>
        {
            { NewsInfoTypeKind.NewsInfo, Resource.Layout.template_news_info },
            { NewsInfoTypeKind.NewsInfoHeader, Resource.Layout.template_news_info_header },
        };

        protected override Dictionary<NewsInfoTypeKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new Dictionary<NewsInfoTypeKind, ViewHolderFactory>
        {
            { NewsInfoTypeKind.NewsInfo, (view, context) => new NewsInfoViewHolder(view, context) },
            { NewsInfoTypeKind.NewsInfoHeader, (view, context) => new HeaderNewsInfoViewHolder(view, context) }
        };
    }
}
