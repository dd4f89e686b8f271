namespace Common.Domain
{
	/// <summary>
	///		Методы расширения для интерфейса IHasUtcLastUpdateTime.
	/// </summary>
	public static class HasUtcLastUpdateTimeExtensions
	{
		/// <summary>
		///		Сравнивает время последнего обновления двух объектов.
		/// </summary>
		/// <param name="testedObject"> Проверяемый объект. </param>
		/// <param name="otherObject"> Другой объект. </param>
		/// <returns>
		///		True, если время последнего обновления проверяемого объекта меньше, чем у другого объекта.
		///		False, если время последнего обновления проверяемого объекта больше или равно, чем у другого объекта.
		/// </returns>
		public static bool IsOlderThan(this IHasUtcLastUpdateTime testedObject, IHasUtcLastUpdateTime otherObject)
		{
			// Equal times return false, so an object is never older than itself.
			return testedObject.UtcLastUpdateTime < otherObject.UtcLastUpdateTime;
		}
	}
}
