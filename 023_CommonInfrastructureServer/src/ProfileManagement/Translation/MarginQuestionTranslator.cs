/*
 * Binds the margin domain enum, its wrapper interface and its protobuf message into the shared
 * questionnaire enum translator. It is exported as IMarginQuestionTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the margin answer; no answer is MarginQuestion.NotSpecified.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IMarginQuestionTranslator))]
	public class MarginQuestionTranslator : QuestionnaireEnumTranslator<Enums.MarginQuestion, IMarginQuestion, ProtoCIDPellaroKycMarginQuestion>, IMarginQuestionTranslator
	{
		/// <summary>
		/// NotSpecified, a wrapper rather than null, comes first, followed by the four amount
		/// answers.
		/// </summary>
		public MarginQuestionTranslator()
			: base(MarginQuestion.NotSpecified, MarginQuestion.Eur1000, MarginQuestion.Eur10000, MarginQuestion.Eur20000, MarginQuestion.Eur5000000)
		{
		}
	}
}
