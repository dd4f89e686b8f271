/*
 * Binds the relevant-education domain enum, its wrapper interface and its protobuf message into
 * the shared questionnaire enum translator. It is exported as IRelevantEducationQuestionTranslator
 * with InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the relevant education answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IRelevantEducationQuestionTranslator))]
	public class RelevantEducationQuestionTranslator : QuestionnaireEnumTranslator<Enums.RelevantEducation, IRelevantEducationQuestion, ProtoCIDPellaroKycRelevantEducationQuestion>, IRelevantEducationQuestionTranslator
	{
		/// <summary>
		/// YesAsPerBothOptionsAbove is its own answer beside the two single yes answers, and No is
		/// distinct from the null missing value.
		/// </summary>
		public RelevantEducationQuestionTranslator()
			: base(null, RelevantEducationQuestion.YesFromRelevantRole, RelevantEducationQuestion.YesIHaveRelevantProfessionalQualification, RelevantEducationQuestion.YesAsPerBothOptionsAbove, RelevantEducationQuestion.No)
		{
		}
	}
}
