/*
 * Maps each chat message view model to a row kind: broker messages use the chat_message_left
 * layout with a broker holder, and trader messages use chat_message_right with a trader holder.
 * The two constants link GetItemViewType, GetItemLayoutId and GetViewHolderCreator. Any other view
 * model, or any other type number, throws ArgumentOutOfRangeException, so a new message kind needs
 * a case in all three methods.
 */
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.ChatApp;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class LiveChatMessageTemplateSelector : IExtendedTemplateSelector
    {
        public const int BrokerMessageViewType = 1;
        public const int TraderMessageViewType = 2;

        public int GetItemViewType(object viewModel)
        {
            // The broker check comes first, so a view model that implements both interfaces is
            // shown as a broker message.
            if (viewModel is IBrokerChatMessageViewModel)
            {
                return BrokerMessageViewType;
            }

            if (viewModel is ITraderChatMessageViewModel)
            {
                return TraderMessageViewType;
            }

            // A null item also lands here; the message then names it as "null" instead of a type.
            throw new ArgumentOutOfRangeException("Unknown view model type: " + (viewModel?.GetType().FullName ?? "null"));
        }

        public int GetItemLayoutId(int fromViewType)
        {
            switch (fromViewType)
            {
                case BrokerMessageViewType:
                    return Resource.Layout.chat_message_left;

                case TraderMessageViewType:
                    return Resource.Layout.chat_message_right;

                default:
                    throw new ArgumentOutOfRangeException($"Unknown view type: {fromViewType}.");
            }
        }

        public Func<Android.Views.View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case BrokerMessageViewType:
                    return (itemView, context) => new BrokerChatMessageRecyclerViewHolder(itemView, context);

                case TraderMessageViewType:
                    return (itemView, context) => new TraderChatMessageRecyclerViewHolder(itemView, context);

                default:
                    throw new ArgumentOutOfRangeException($"Unknown view type: {viewType}.");
            }
        }

        /// <summary>
        /// No message row reacts to clicks, whatever its type.
        /// </summary>
        public bool IsClickable(int viewType) => false;
    }
}
