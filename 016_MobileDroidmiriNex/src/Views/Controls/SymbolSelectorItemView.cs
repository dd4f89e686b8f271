/*
 * A row view for the symbol selector list. Its constructor is private, so instances come from
 * CreateAndInitialize, which calls Initialize after construction. The bindings show the symbol
 * title and turn the symbol's state into a status icon. Both child views are looked up in Content
 * on every access.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols.SymbolStatus;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.SymbolSelector;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class SymbolSelectorItemView : BaseListItemView<SymbolSelectorItemView, ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        private TextView SymbolNameTextView => Content.FindViewById<TextView>(Resource.Id.SymbolSelectorItemSymbolNameTextView);
        private ImageView StatusImageView => Content.FindViewById<ImageView>(Resource.Id.SymbolSelectorItemStatusImageView);

        /// <summary>
        /// Runs Initialize only after the constructor has finished. This factory is the only way to
        /// create an instance.
        /// </summary>
        public static SymbolSelectorItemView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new SymbolSelectorItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();

            return view;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSelectorItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(SymbolNameTextView, vm => vm.Title);
            // Follows SymbolStatus.Value.SymbolState, and the converter turns that state into a
            // drawable resource id for the status image.
            bindingSet.BindImageResourceFromId(StatusImageView, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance);
        }
    }
}
