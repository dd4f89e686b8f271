/*
 * Builds the Android View for a dialog view model of any result type within a Context. The
 * annotations require non-null arguments and a non-null result.
 */
using Android.Content;
using Android.Views;
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
	public interface ICustomDialogViewFactory
	{
		[NotNull]
		View CreateView<TResult>([NotNull] IDialogViewModel<TResult> dialogViewModel, [NotNull] Context context);
	}
}
