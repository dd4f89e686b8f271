/*
 * Maps followers-list items to row types, and row types to layouts and view holders, for the
 * expandable recycler view. GetItemViewType classifies an item by the view-model interface it
 * implements. That number is then passed to GetItemLayoutId and GetViewHolderCreator, which return
 * the matching layout and constructor. The three private constants are the only view types
 * handled, and any other value makes those two lookups throw.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowersTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These numbers only need to be distinct and to agree across all four switch-based methods
        /// below.
        /// </summary>
        private const int Broker = 1;
        private const int ParentAccount = 2;
        private const int Follower = 3;

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case Broker:
                    return Resource.Layout.FollowersTabViewTitleRow;
                case ParentAccount:
                    return Resource.Layout.FollowersTabViewParentAccountRow;
                case Follower:
                    return Resource.Layout.FollowersTabViewRow;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case Broker:
                    return CreateBrokerViewHolder;
                case ParentAccount:
                    return CreateExpandableParentAccountViewHolder;
                case Follower:
                    return CreateFollowerRecyclerViewHolder;
                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unsupported viewType: {viewType}");
            }
        }

        public bool IsClickable(int viewType)
        {
            // Returns true for each of the three known types and false for any other number;
            // unlike the lookups above, it does not throw.
            return viewType == Broker || viewType == ParentAccount || viewType == Follower;
        }

        public int GetItemViewType(object item)
        {
            // Cases are tried in order, so an item implementing more than one of these interfaces
            // takes the first match: broker, then parent account, then follower. Null is rejected
            // before any type test.
            switch (item)
            {
                case null:
                    throw new ArgumentNullException(nameof(item));
                case IBrokerViewModel _:
                    return Broker;
                case IExpandableParentAccountViewModel _:
                    return ParentAccount;
                case IFollowerViewModel _:
                    return Follower;
                default:
                    throw new ArgumentOutOfRangeException(nameof(item),
                        $"Unsupported item: {item} of type {item.GetType().Name}");
            }
        }

        /// <summary>
        /// These static methods match the Func signature and are returned as delegates by
        /// GetViewHolderCreator.
        /// </summary>
        private static MvxRecyclerViewHolder CreateBrokerViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new BrokerViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateExpandableParentAccountViewHolder(View itemView,
            IMvxAndroidBindingContext context)
        {
            return new ExpandableParentAccountViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder CreateFollowerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
        {
            return new FollowerRecyclerViewHolder(itemView, context);
        }
    }
}
