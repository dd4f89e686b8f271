/*
 * Binds the level-of-education domain enum, its wrapper interface and its protobuf message into
 * the shared questionnaire enum translator. It is exported as ILevelOfEducationTranslator with
 * InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the level of education answer; no answer is LevelOfEducation.NotSpecified.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ILevelOfEducationTranslator))]
	public class LevelOfEducationTranslator : QuestionnaireEnumTranslator<Enums.LevelOfEducation, ILevelOfEducation, ProtoCIDPellaroLevelOfEducation>, ILevelOfEducationTranslator
	{
		/// <summary>
		/// Unlike most of these translators, the first argument is the NotSpecified wrapper rather
		/// than null. Four education levels follow it.
		/// </summary>
		public LevelOfEducationTranslator()
			: base(LevelOfEducation.NotSpecified, LevelOfEducation.SecondaryHighSchool, LevelOfEducation.BachelorDegree, LevelOfEducation.MasterDegree, LevelOfEducation.Doctorate)
		{
		}
	}
}
