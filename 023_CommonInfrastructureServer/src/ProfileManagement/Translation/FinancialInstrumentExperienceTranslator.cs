/*
 * Binds the financial-instrument-experience domain enum, its wrapper interface and its protobuf
 * message into the shared questionnaire enum translator. It is exported as
 * IFinancialInstrumentExperienceTranslator with InstanceKind.Single.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the financial instrument experience answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IFinancialInstrumentExperienceTranslator))]
	public class FinancialInstrumentExperienceTranslator : QuestionnaireEnumTranslator<Enums.FinancialInstrumentExperience, IFinancialInstrumentExperience, ProtoCIDPellaroFinancialInstrumentExperience>, IFinancialInstrumentExperienceTranslator
	{
		/// <summary>
		/// Instead of a fixed list of answers, the base gets a factory that wraps any enum value in
		/// a new FinancialInstrumentExperience.
		/// </summary>
		public FinancialInstrumentExperienceTranslator()
			: base(null, value => new FinancialInstrumentExperience(value))
		{
		}
	}
}
