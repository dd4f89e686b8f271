/*
 * Binds the marital-status domain enum, its wrapper interface and its protobuf message into the
 * shared questionnaire enum translator. It is exported as IMaritalStatusQuestionTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the marital status answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IMaritalStatusQuestionTranslator))]
	public class MaritalStatusQuestionTranslator : QuestionnaireEnumTranslator<Enums.MaritalStatus, IMaritalStatusQuestion, ProtoCIDPellaroKycMaritalStatusQuestion>, IMaritalStatusQuestionTranslator
	{
		/// <summary>
		/// Four statuses follow the null missing-answer value; Single and SingleParent are separate
		/// answers.
		/// </summary>
		public MaritalStatusQuestionTranslator()
			: base(null, MaritalStatusQuestion.Married, MaritalStatusQuestion.MarriedWithKids, MaritalStatusQuestion.SingleParent, MaritalStatusQuestion.Single)
		{
		}
	}
}
