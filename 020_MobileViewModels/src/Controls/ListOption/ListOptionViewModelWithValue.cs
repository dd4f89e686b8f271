/*
 * Immutable list entry that pairs a display title and a disabled flag with a typed value.
 */
using Common.ViewModels.NotifyPropertyChanged;

namespace Mobile.ViewModels.Controls.ListOption
{
    public class ListOptionViewModelWithValue<TValue> : NotificationObject, IListOptionViewModelWithValue<TValue>
    {
        public ListOptionViewModelWithValue(string title, TValue value, bool isDisabled = false)
        {
            Title = title;
            Value = value;
            IsDisabled = isDisabled;
        }

        public string Title { get; }

        public bool IsDisabled { get; }

        public TValue Value { get; }


        /// <summary>
        /// Returning Title means any display that falls back to ToString shows the option's title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
