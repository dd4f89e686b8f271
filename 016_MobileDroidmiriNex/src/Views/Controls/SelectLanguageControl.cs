/*
 * Shows the current language as a clickable row. The flag image follows SelectedCultureName
 * through a converter, the title shows SelectedLanguage, and a click on the background view runs
 * ShowSelectLanguageDialogCommand. Bindings are added after the base bindings in CreateBindings.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using JetBrains.Annotations;
using Mobile.ViewModels.CId;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using AndroidX.AppCompat.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.SelectLanguageControl")]
    public class SelectLanguageControl : BindableConstraintView<SelectLanguageControl, ISelectLanguageControlViewModel>
    {
        public SelectLanguageControl([NotNull] Context context) : base(context)
        {
        }

        public SelectLanguageControl([NotNull] Context context, [CanBeNull] IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.SelectLanguageControl;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SelectLanguageControl, ISelectLanguageControlViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The click is bound to the background child view, not to the control itself, so the
            // tap area is whatever that view covers in the layout.
            bindingSet.BindClick(BackgroundView, vm => vm.ShowSelectLanguageDialogCommand);
            bindingSet.BindText(TitleTextView, vm => vm.SelectedLanguage);
            bindingSet.BindImageResourceFromId(FlagImageView, vm => vm.SelectedCultureName, CultureInfoNameToFlagImageIdConverter.Instance);
        }

        /// <summary>
        /// These lookups call FindViewById on every access instead of caching, so they only find
        /// views once the SelectLanguageControl layout has been inflated.
        /// </summary>
        private AppCompatImageView FlagImageView => FindViewById<AppCompatImageView>(Resource.Id.imageView_Flag);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.textView_title);
        private View BackgroundView => FindViewById<View>(Resource.Id.backgroundView);
    }
}
