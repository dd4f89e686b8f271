/*
 * Formats a back stack fragment for logs as its type name, its hash code and its item's hash code.
 * A null fragment gives "null", and a null item leaves the last value empty.
 */
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Extensions
{
	public static class BackStackFragmentExtensions
	{
		public static string FormatForLog(this IBackStackFragment backStackFragment)
		{
			if (backStackFragment == null)
			{
				return "null";
			}

			return $"{backStackFragment.GetType().Name}, {backStackFragment.GetHashCode()}, backStackItem.HashCode: {backStackFragment.BackStackItem?.GetHashCode()}";
		}
	}
}
