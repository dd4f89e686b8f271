/*
 * Switches off data-context-change notifications on a binding context, but only when it implements
 * this project's IBindingContext; any other context is left unchanged.
 */
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure.Extensions
{
	public static class BindingContextExtensions
	{
		public static void StopRaisingDataContextChanged(this IMvxBindingContext bindingContext)
		{
			if (bindingContext is IBindingContext typedBindingContext)
			{
				typedBindingContext.RaiseOnDataContextChange = false;
			}
		}
	}
}
