namespace Mobile.Infrastructure.Services
{
	/// <summary>
	///		Сервис выполнения сборки (очистки) мусора платформы.
	/// </summary>
	public interface IGarbageCollectionService
    {
	    /// <summary>
		///		Выполняет сборку (очистку) мусора.
	    /// </summary>
	    void CollectGarbage();

	    /// <summary>
		///		Ожидает завершения сборки (очистки) мусора.
	    /// </summary>
	    void WaitForPendingFinalizers();
    }
}
