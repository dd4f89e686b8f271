namespace Mobile.Infrastructure.Pushes.Messages.Notifications
{
	/// <summary>
	/// Представляет модель данных пуш уведомления
	/// с локализованными значениями 
	/// </summary>
    public interface IPush
    {
	    /// <summary>
	    /// Заголовок
	    /// </summary>
        string Title { get; }
	    /// <summary>
	    /// Тело сообщения
	    /// </summary>
        string Body { get; }
        /// <summary>
        /// Links are relative, and IDeeplinkCreator.CreateAbsolute combines one with AccountLogin
        /// into an absolute link.
        /// </summary>
        string FirstRelativeLink { get; }
        string FirstActionTitle { get; }
        string SecondRelativeLink { get; }
        string SecondActionTitle { get; }
        /// <summary>
        /// Nullable, so a push may arrive without an account login.
        /// </summary>
        int? AccountLogin { get; } 
        string GroupName { get; }
    }
}
