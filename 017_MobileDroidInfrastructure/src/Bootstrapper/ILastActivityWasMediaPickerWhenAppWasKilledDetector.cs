namespace Mobile.Droid.Infrastructure.Bootstrapper
{
	/// <summary>
	/// Tells whether the media picker was the last activity on screen when the system killed the
	/// app.
	/// </summary>
	public interface ILastActivityWasMediaPickerWhenAppWasKilledDetector
	{
		bool Value { get; }
	}
}
