/*
 * Builds the stop-out translator on CommonAnswersQuestionTranslator, which takes only the wrapper
 * interface, with no domain enum or protobuf type. It is exported as IStopOutQuestionTranslator.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the stop-out answer.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IStopOutQuestionTranslator))]
	public class StopOutQuestionTranslator : CommonAnswersQuestionTranslator<IStopOutQuestion>, IStopOutQuestionTranslator
	{
		/// <summary>
		/// NotSpecified comes first, then the Yes and No answers.
		/// </summary>
		public StopOutQuestionTranslator()
			: base(StopOutQuestion.NotSpecified, StopOutQuestion.Yes, StopOutQuestion.No)
		{
		}
	}
}
