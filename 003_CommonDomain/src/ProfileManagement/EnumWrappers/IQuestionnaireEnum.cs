/*
 * Wraps a questionnaire answer with its score and a blank flag; it is covariant in the answer
 * type.
 */
namespace Common.Domain.ProfileManagement.EnumWrappers
{
	public interface IQuestionnaireEnum<out T> : IIsBlankProvider
	{
		T Value { get; }

        int Score { get; }
	}
}
