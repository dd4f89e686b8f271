/*
 * Maps a dialog view model to the Android view that renders it. It picks the view class by the
 * runtime interface the view model implements and builds it with the given context. The context
 * goes straight to the view constructor, and the view model itself is not handed to the view here.
 */
using System;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    // ReSharper disable once ClassNeverInstantiated.Global it's instantiated by DI container
    public class CustomDialogViewFactory : ICustomDialogViewFactory
    {
        public View CreateView<TResult>(IDialogViewModel<TResult> dialogViewModel, Context context)
        {
            // Cases are tested in order, so a view model that implements both color picker
            // interfaces gets the custom view.
            switch (dialogViewModel)
            {
                case ICustomColorPickerDialogViewModel _:
                    return new CustomColorPickerDialogView(context);

                case IStandardColorPickerDialogViewModel _:
                    return new StandardColorPickerDialogView(context);

                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(dialogViewModel),
                        dialogViewModel,
                        "Unsupported view model type: " + dialogViewModel.GetType().ToStringOrNullValue("<NULL>"));
            }
        }
    }
}
