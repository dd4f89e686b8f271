namespace Mobile.Infrastructure.Services.KYC
{
	/// <summary>
	/// Сервис показывающий, доступны ли действия-скипы на экранах Дашборда
	/// </summary>
	public interface ISkipDocumentsPeriodActiveService
	{
		/// <summary>
		/// Показывает, доступны ли действия-скипы на экранах Дашборда
		/// </summary>
		bool IsSkipDocumentsPeriodActive { get; }
	}
}
