/*
 * Exposes the current MainActivity instance.
 */
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
	public interface IMainThreadMainActivityProvider
	{
		MainActivity MainActivity { get; }
	}
}
