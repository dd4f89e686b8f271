/*
 * Formats a back stack item for logs as its view model type name and hash code, or "null" for a
 * null item.
 */
using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.Extensions
{
	public static class BackStackItemExtensions
	{
		public static string FormatForLog(this IBackStackItem backStackItem)
		{
			if (backStackItem == null)
			{
				return "null";
			}

			return $"{backStackItem.ViewModelType.Name}, hashCode: {backStackItem.GetHashCode()}";
		}
	}
}
