/*
 * Binds the forex-experience domain enum, the ElteFenExperienceInYears wrapper interface and the
 * protobuf message into the shared questionnaire enum translator. It is exported as
 * ElteFenExperienceInYearsTranslator with InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the years of forex experience answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ElteFenExperienceInYearsTranslator))]
	public class ForexExperienceInYearsTranslator : QuestionnaireEnumTranslator<Enums.ForexExperienceInYears, ElteFenExperienceInYears, ProtoCIDPellaroForexExperienceInYears>, ElteFenExperienceInYearsTranslator
	{
		/// <summary>
		/// The base gets a factory that creates a new ForexExperienceInYears for each value, not a
		/// fixed list.
		/// </summary>
		public ForexExperienceInYearsTranslator()
			: base(null, value => new ForexExperienceInYears(value))
		{
		}
	}
}
