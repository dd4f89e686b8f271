using Common.Domain.AgreementConfirmation;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Extensions
{
	public static class ProtoCidArgumentTypeExtensions
	{
		/// <summary>
		/// Only Agreement (the CTraderEula) is mapped; any other proto value goes to the unknown-enum handler with
		/// CTraderEula as the fallback.
		/// </summary>
		public static AgreementType ToDomain(this ProtoCIDAgreementType protoCidAgreementType)
		{
			switch (protoCidAgreementType)
			{
				case ProtoCIDAgreementType.Agreement:
					return AgreementType.CTraderEula;
				default:
					return UnknownEnumHelper.HandleUnknownEnumValue(protoCidAgreementType, AgreementType.CTraderEula, nameof(ProtoCidArgumentTypeExtensions));
			}
		}

		public static ProtoCIDAgreementType ToProto(this AgreementType agreementType)
		{
			switch (agreementType)
			{
				case AgreementType.CTraderEula:
					return ProtoCIDAgreementType.Agreement;
				default:
					return UnknownEnumHelper.HandleUnknownEnumValue(agreementType, ProtoCIDAgreementType.Agreement, nameof(ProtoCidArgumentTypeExtensions));
			}
		}
	}
}
