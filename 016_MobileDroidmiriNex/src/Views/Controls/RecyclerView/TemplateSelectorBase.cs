/*
 * A generic base for RecyclerView template selectors that maps an item's runtime type to a view
 * kind, and then maps that kind to a layout id and a view holder factory. Subclasses fill three
 * dictionaries. View kinds cross the adapter interface as ints through boxing casts, so these
 * casts succeed only when TViewKind is an enum with an int underlying type. Every view type
 * reports the same clickability from IsViewClickable.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public abstract class TemplateSelectorBase<TViewKind> : IExtendedTemplateSelector
        where TViewKind : struct
    {
        protected delegate MvxRecyclerViewHolder ViewHolderFactory(View view, IMvxAndroidBindingContext context);

        protected virtual Dictionary<TViewKind, int> ViewKindToLayoutIdDictionary { get; }

        protected virtual Dictionary<TViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; }

        protected virtual Dictionary<Type, TViewKind> DataContextToViewKindDictionary { get; }

        protected virtual bool IsViewClickable => false;

        /// <summary>
        /// The boxed enum is unboxed as int; this throws InvalidCastException if TViewKind is not
        /// int-backed.
        /// </summary>
        public int GetItemViewType(object item) => (int)(object)GetItemKind(item);

        public int GetItemLayoutId(int intItemViewKind)
        {
            var itemViewKind = (TViewKind)(object)intItemViewKind;
            // A kind that is missing from the dictionary throws KeyNotFoundException.
            return ViewKindToLayoutIdDictionary[itemViewKind];
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int intItemViewKind)
        {
            var itemViewKind = (TViewKind)(object)intItemViewKind;
            // The delegate's Invoke method group is converted to the Func the interface expects.
            return ViewKindToViewHolderFactoryDictionary[itemViewKind].Invoke;
        }

        public bool IsClickable(int viewType) => IsViewClickable;

        /// <summary>
        /// Returns the kind of the first entry whose type is assignable from the item's type, so
        /// enumeration order decides when a base type and a derived type are both listed. A null
        /// item throws at GetType, and an unmapped type throws InvalidOperationException.
        /// </summary>
        protected virtual TViewKind GetItemKind(object item)
        {
            var type = item.GetType();
            foreach (var (key, value) in DataContextToViewKindDictionary)
            {
                if (key.IsAssignableFrom(type))
                {
                    return value;
                }
            }

            throw new InvalidOperationException($"{nameof(DataContextToViewKindDictionary)} doesn't contain kind for {type}");
        }
    }
}
