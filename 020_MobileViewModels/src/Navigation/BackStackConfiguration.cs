/*
 * An immutable back stack: an ordered list of view model entries fixed when it is constructed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Navigation
{
	public class BackStackConfiguration : IBackStackConfiguration
	{
		public BackStackConfiguration(IEnumerable<IBackStackConfigurationItem> backStack)
		{
			// The List constructor copies the items, so later changes to the source sequence don't
			// reach BackStack.
			BackStack = new ReadOnlyCollection<IBackStackConfigurationItem>(new List<IBackStackConfigurationItem>(backStack));
		}

		public IReadOnlyList<IBackStackConfigurationItem> BackStack { get; }
	}
}
