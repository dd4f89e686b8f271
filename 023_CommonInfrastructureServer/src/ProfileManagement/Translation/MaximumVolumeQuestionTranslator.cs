/*
 * Binds the maximum-volume domain enum, its wrapper interface and its protobuf message into the
 * shared questionnaire enum translator. It is exported as IMaximumVolumeQuestionTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the maximum volume answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IMaximumVolumeQuestionTranslator))]
	public class MaximumVolumeQuestionTranslator : QuestionnaireEnumTranslator<Enums.MaximumVolume, IMaximumVolumeQuestion, ProtoCIDPellaroKycMaximumVolumeQuestion>, IMaximumVolumeQuestionTranslator
	{
		/// <summary>
		/// Only three volume answers follow the null missing-answer value.
		/// </summary>
		public MaximumVolumeQuestionTranslator()
			: base(null, MaximumVolumeQuestion.Euro10K, MaximumVolumeQuestion.Euro13K, MaximumVolumeQuestion.Euro30K)
		{
		}
	}
}
