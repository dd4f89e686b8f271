using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the answer on forex trades in the last twelve months; no answer is null.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IAmountOfForexTradesLast12MonthsTranslator))]
	public class AmountOfForexTradesLast12MonthsTranslator : QuestionnaireEnumTranslator<Enums.AmountOfForexTradesLast12Months, IAmountOfForexTradesLast12Months, ProtoCIDPellaroAmountOfForexTradesLast12Months>, IAmountOfForexTradesLast12MonthsTranslator
	{
		public AmountOfForexTradesLast12MonthsTranslator()
			: base(null, value => new AmountOfForexTradesLast12Months(value))
		{
		}
	}
}
