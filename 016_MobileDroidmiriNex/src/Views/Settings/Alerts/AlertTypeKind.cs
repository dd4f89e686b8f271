/*
 * Alert kinds: email only, push and email, or margin call.
 */
namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
	public enum AlertTypeKind
	{
		EmailOnly = 0,
		PushAndEmail = 1,
		MarginCall = 2
	}
}
