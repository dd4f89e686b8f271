/*
 * Binds one row of the language list to a LanguageViewModel: the display name as text, shown bold
 * while the language is selected, and a flag image looked up from the culture name.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs;

public class SelectLanguageDialogFragmentLanguagesListItemHolder : BaseRecyclerViewHolder<LanguageViewModel>
{
    private TextView Title => FindViewById<TextView>(Resource.Id.Title);
    private ImageView FlagImage => FindViewById<ImageView>(Resource.Id.FlagImage);

    public SelectLanguageDialogFragmentLanguagesListItemHolder(View itemView, IMvxAndroidBindingContext context)
        : base(itemView, context)
    {
    }

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<LanguageViewModel>, LanguageViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        bindingSet.BindText(Title, vm => vm.DisplayName)
            .BindTrueToBold(Title, vm => vm.IsSelected);

        // The converter maps CultureName to an image resource id, and the binding sets the flag
        // image from that id.
        bindingSet.BindImageResourceFromId(FlagImage, vm => vm.CultureName, CultureInfoNameToFlagImageIdConverter.Instance);
    }
}
