using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.Chat.MarkMessagesAsRead
{
	/// <summary>
	///     Сервис для проставления статуса "прочитано" (Read) в сообщения, если они еще видны на экране
	///     (не перекрыты Tooltip'ами, ToastMessage'ами и т.д.) и в них стоит статус "доставлено" (Delivery)
	/// </summary>
	public interface IChatMarkMessagesAsReadService: IReadyStatusProviderExtended
	{
		/// <summary>
		/// Conditional: messages that are not visible or not yet delivered are left unchanged.
		/// </summary>
		void TryToMarkMessagesAsRead();
	}
}
