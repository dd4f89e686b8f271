using JetBrains.Annotations;
using Mobile.Infrastructure.Pushes.Messages.Notifications;

namespace Mobile.Infrastructure.Pushes.Messages
{
	/// <summary>
	/// Представляет компонент, который
	/// принимает пуши 
	/// от провайдеров типа Firebase,
	/// преобразует их и передает 
	/// дальнейшим обработчикам
	/// </summary>
	public interface IPushListener
    {
	    /// <summary>
	    /// Метод вызывается 
	    /// когда получен пуш
	    /// и преобразован
	    /// в модель <see cref="IPush"/>
	    /// </summary>
	    /// <param name="push"></param>
		void OnPushReceived([NotNull] IPush push);
    }
}
