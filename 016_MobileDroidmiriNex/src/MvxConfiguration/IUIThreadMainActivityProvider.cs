/*
 * Tracks the current MainActivity. Callers report a new activity through SetActivity and a
 * destroyed one through OnActivityDestroyed, and subscribers learn of updates through Changed.
 */
using System;

using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
	public interface IUIThreadMainActivityProvider
	{
		MainActivity MainActivity { get; }

		event Action Changed;

		void OnActivityDestroyed(MainActivity mainActivity);

		void SetActivity(MainActivity mainActivity);
	}
}
