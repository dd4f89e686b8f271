/*
 * Registered as a single instance. Its base translator gets null as the missing answer value and a
 * lambda that wraps each enum value in a new AnnualIncome.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the annual income answer; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IAnnualIncomeTranslator))]
	public class AnnualIncomeTranslator : QuestionnaireEnumTranslator<Enums.AnnualIncome, IAnnualIncome, ProtoCIDPellaroAnnualIncome>, IAnnualIncomeTranslator
	{
		public AnnualIncomeTranslator()
			: base(null, value => new AnnualIncome(value))
		{
		}
	}
}
