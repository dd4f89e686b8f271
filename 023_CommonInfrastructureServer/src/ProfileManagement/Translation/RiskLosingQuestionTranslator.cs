/*
 * Binds the risk-of-losing domain enum, its wrapper interface and its protobuf message into the
 * shared questionnaire enum translator. It is exported as IRiskLosingQuestionTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the risk of losing answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IRiskLosingQuestionTranslator))]
	public class RiskLosingQuestionTranslator : QuestionnaireEnumTranslator<Enums.RiskLosing, IRiskLosingQuestion, ProtoCIDPellaroKycRiskLosingQuestion>, IRiskLosingQuestionTranslator
	{
		/// <summary>
		/// None is one of the answers here, not the missing value, which is null.
		/// </summary>
		public RiskLosingQuestionTranslator()
			: base(null, RiskLosingQuestion.AllOfIt, RiskLosingQuestion.MostOfIt, RiskLosingQuestion.SomeOfIt, RiskLosingQuestion.None)
		{
		}
	}
}
