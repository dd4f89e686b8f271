/*
 * Maps each profile property view model to a RecyclerView view type, a layout and a view holder.
 * GetItemViewType finds the view type by testing the item against the interfaces registered in the
 * constructor. GetItemLayoutId and GetViewHolderCreator then turn that number into a layout
 * resource and a holder factory. Both list kinds share one layout but get different holders. No
 * row is clickable, and any item or view type outside the five known ones raises
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfilePropertiesTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These view type ids are shared by all three lookups, and the switch statements need them
        /// to be distinct.
        /// </summary>
        private const int ProfileStringPropertyViewModelItem = 1;
        private const int ProfileDatePropertyViewModelItem = 2;
        private const int ProfileListPropertyViewModelItem = 3;
        private const int ProfileBooleanPropertyViewModelRadioGroupItem = 4;
        private const int ProfileListWithInfoPropertyViewModelItem = 5;
        /// <summary>
        /// This interface-to-view-type table is filled once in the constructor, and Add throws if
        /// the same type is registered twice.
        /// </summary>
        private readonly Dictionary<Type, int> _templatesDictionary = new Dictionary<Type, int>();
        
        public ProfilePropertiesTemplateSelector()
        {
            this._templatesDictionary.Add(typeof(IKycProfileBooleanPropertyViewModel), ProfileBooleanPropertyViewModelRadioGroupItem);
            this._templatesDictionary.Add(typeof(IKycProfileListWithInfoPropertyViewModel), ProfileListWithInfoPropertyViewModelItem);
            this._templatesDictionary.Add(typeof(IKycProfileListPropertyViewModel), ProfileListPropertyViewModelItem);
            this._templatesDictionary.Add(typeof(IKycProfileStringPropertyViewModel), ProfileStringPropertyViewModelItem);
            this._templatesDictionary.Add(typeof(IKycProfileDatePropertyViewModel), ProfileDatePropertyViewModelItem);
        }

        /// <summary>
        /// Returns the value of the first entry whose interface the item implements. An item that
        /// implements several registered interfaces gets whichever matching entry the enumeration
        /// reaches first. A null item matches nothing, because IsInstanceOfType(null) is false, so
        /// it ends in the exception.
        /// </summary>
        public int GetItemViewType(object item)
        {
            foreach (var pair in this._templatesDictionary)
                if (pair.Key.IsInstanceOfType(item))
                    return pair.Value;

            throw new ArgumentOutOfRangeException();
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            // View type 5 falls through with type 3 to ViewProfileListItem, so list-with-info rows
            // differ from plain list rows only by their holder.
            switch (viewTypeId)
            {
                case ProfileStringPropertyViewModelItem:
                    return Resource.Layout.ViewProfileStringItem;
                case ProfileDatePropertyViewModelItem:
                    return  Resource.Layout.ViewProfileDateItem;;
                case ProfileListPropertyViewModelItem:
                case ProfileListWithInfoPropertyViewModelItem:
                    return Resource.Layout.ViewProfileListItem;
                case ProfileBooleanPropertyViewModelRadioGroupItem:
                    return Resource.Layout.ViewProfileRadioGroupItem;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Returns a factory rather than a holder. Type 5 gets
        /// ProfileListPropertyWithInfoViewHolder and type 3 gets ProfileListPropertyViewHolder,
        /// both on the same layout.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case ProfileStringPropertyViewModelItem:
                    return ProfileStringPropertyViewHolderFactory;
                case ProfileDatePropertyViewModelItem:
                    return ProfileDatePropertyViewHolderFactory;
                case ProfileListPropertyViewModelItem:
                    return ProfileListPropertyViewHolderFactory;
                case ProfileListWithInfoPropertyViewModelItem:
                    return ProfileListWithInfoPropertyViewHolderFactory;
                case ProfileBooleanPropertyViewModelRadioGroupItem:
                    return ProfileBooleanPropertyRadioButtonViewHolderFactory;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Every view type reports false, including unknown ones, so no row is clickable.
        /// </summary>
        public bool IsClickable(int viewType) => false;

        private static MvxRecyclerViewHolder ProfileBooleanPropertyRadioButtonViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileBooleanPropertyRadioGroupViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileListPropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileListPropertyViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileListWithInfoPropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileListPropertyWithInfoViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileDatePropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileDatePropertyViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileStringPropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileStringPropertyViewHolder(view, context);
        }
    }
}
