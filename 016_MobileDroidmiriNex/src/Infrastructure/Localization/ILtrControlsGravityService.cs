/*
 * Supplies the gravity flags to use as start and as end for controls.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Localization
{
	public interface ILtrControlsGravityService
	{
		GravityFlags GravityStart { get; }

		GravityFlags GravityEnd { get; }
	}
}
