/*
 * Binds a language picker dialog fragment to its view model: a list of languages, each row drawn
 * by the language item holder, plus a cancel button. The selected list index flows only from the
 * view to the view model. The cancel button and a touch outside the dialog both run the same
 * cancel command.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.CId;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs;

public sealed class SelectLanguageDialogFragment : BaseDialogFragment<ISelectLanguageDialogFragmentViewModel>
{
    /// <summary>
    /// Each view property calls FindViewById on every access instead of caching the view.
    /// </summary>
    private DecoratedRecyclerView LanguagesList => FindViewById<DecoratedRecyclerView>(Resource.Id.LanguagesList);
    private TextView Title => FindViewById<TextView>(Resource.Id.Title);
    private AndroidX.AppCompat.Widget.AppCompatButton CancelButton => FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.CancelButton);
    protected override bool IsTouchOutsideCancelable => true;

    protected override int LayoutId => Resource.Layout.SelectLanguageDialogFragment;

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<ISelectLanguageDialogFragmentViewModel>, ISelectLanguageDialogFragmentViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        LanguagesList.SetViewHolderCreator((itemView, context) => new SelectLanguageDialogFragmentLanguagesListItemHolder(itemView, context));

        bindingSet.BindItemsSource(LanguagesList, vm => vm.Languages);
        // With OneWayToSource, the list's selected index is written to the view model, but changes
        // made in the view model are not pushed back to the list.
        bindingSet.BindProperty(LanguagesList, v => v.SelectedIndex, vm => vm.SelectedLanguageIndex, null, null, null, MvxBindingMode.OneWayToSource);

        bindingSet.BindClick(CancelButton, vm => vm.CancelCommand);

        // Touching outside is bound as a target named TouchedOutside on this fragment itself.
        bindingSet
            .Bind<SelectLanguageDialogFragment>(this)
            .For("TouchedOutside")
            .To(vm => vm.CancelCommand);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        Title.Text = MobileStrings.SelectYourLanguage;
        CancelButton.Text = MobileStrings.Cancel;
    }
}
