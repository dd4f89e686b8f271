namespace Common.Domain
{
	/// <summary>
	///		Фабрика объектов <see cref="TryResult{T}"/>.
	/// </summary>
	public static class TryResult
	{
		/// <summary>
		///		Создать успешный <see cref="TryResult{T}"/>.
		/// </summary>
		/// <typeparam name="T"> Тип объекта получаемого из типизированной задачи. </typeparam>
		/// <param name="value"> Объект получаемый из типизированной задачи. </param>
		public static TryResult<T> From<T>(T value)
		{
			return new TryResult<T>(value, true);
		}

		/// <summary>
		///		Создать не успешный <see cref="TryResult{T}"/>.
		/// </summary>
		/// <typeparam name="T"> Тип объекта получаемого из типизированной задачи. Всегда будет <see langword="default(T)" />. </typeparam>
		public static TryResult<T> Fail<T>()
		{
			// A failed result carries default(T); Value still throws until IsSuccess has been
			// read.
			return new TryResult<T>(default(T), false);
		}
	}
}
