using System.Threading.Tasks;

namespace Common.Domain
{
	/// <summary>
	///		Определяет метод расширения для преобразования значения в результат и задачу-результат.
	/// </summary>
	public static class TryResultExtensions
	{
		/// <summary>
		///		Возвращает значение как результат.
		/// </summary>
		/// <typeparam name="T"> Тип значения. </typeparam>
		/// <param name="value"> Значение. </param>
		/// <returns> Результат. </returns>
		public static TryResult<T> ToTryResult<T>(this T value)
		{
			// Always a success, even when the value is null or default.
			return new TryResult<T>(value, true);
		}

		/// <summary>
		///		Возвращает значение как задачу-результат.
		/// </summary>
		/// <typeparam name="T"> Тип значения. </typeparam>
		/// <param name="value"> Значение. </param>
		/// <returns> Задача-результат. </returns>
		public static Task<TryResult<T>> ToTryResultTask<T>(this T value)
		{
			// Returns a task that has already completed, so awaiting it finishes synchronously
			// without scheduling work.
			var task = new TaskCompletionSource<TryResult<T>>();
			task.SetResult(ToTryResult(value));
			return task.Task;
		}
	}
}
