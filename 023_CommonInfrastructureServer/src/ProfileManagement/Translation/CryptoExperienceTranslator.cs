/*
 * Exported as a single instance. It passes null as the missing answer value, and a lambda builds a
 * new CryptoExperience for each enum value it receives, so no answer instances are held here.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the crypto experience answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ICryptoExperienceTranslator))]
	public class CryptoExperienceTranslator : QuestionnaireEnumTranslator<Enums.CryptoExperience, ICryptoExperience, ProtoCIDPellaroCryptoExperience>, ICryptoExperienceTranslator
	{
		public CryptoExperienceTranslator()
			: base(null, value => new CryptoExperience(value))
		{
		}
	}
}
