/*
 * Receives notice that the user's time offset postfix has changed.
 */
namespace Common.ViewModels.UserTimeOffset
{
	public interface IUserOffsetPostfixChangedEventListener
	{
		void OnUserOffsetPostfixChanged();
	}
}
