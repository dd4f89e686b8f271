using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection
{
	/// <summary>
	///     Инициализирует BrokerId в переданном запросе (обычно CId::ResetPellaroPasswordReq),
	///     если он ранее не был проинициализирован
	/// </summary>
	public interface IRequestWithBrokerIdInitializationService
	{
		/// <summary>
		/// Accepts only ProtoCIDResetPellaroPasswordReq, and a broker id that is already set stays
		/// unchanged.
		/// </summary>
		void Initialize([NotNull] ProtoCIDResetPellaroPasswordReq request);
	}
}
