/*
 * Builds the leverage translator on CommonAnswersQuestionTranslator, which takes only the wrapper
 * interface, with no domain enum or protobuf type. It is exported as ILeverageQuestionTranslator.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the leverage answer.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ILeverageQuestionTranslator))]
	public class LeverageQuestionTranslator : CommonAnswersQuestionTranslator<ILeverageQuestion>, ILeverageQuestionTranslator
	{
		/// <summary>
		/// NotSpecified comes first, then the Yes and No answers.
		/// </summary>
		public LeverageQuestionTranslator()
			: base(LeverageQuestion.NotSpecified, LeverageQuestion.Yes, LeverageQuestion.No)
		{
		}
	}
}
