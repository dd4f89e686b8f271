using System;

namespace Common.Domain
{
	/// <summary>
	///		Результат работы с объектом.
	/// </summary>
	/// <typeparam name="T"> Тип объекта получаемого из типизированной задачи. </typeparam>
	public class TryResult<T>
	{
		/// <summary>
		/// Records whether IsSuccess has been read; Value refuses to return until it has.
		/// </summary>
		private bool _isSuccessChecked;
		private bool _isSuccess;
		private T _value;

		/// <summary>
		///		Создать объект <see cref="TryResult{T}"/>.
		/// </summary>
		/// <param name="value"> Значение. </param>
		/// <param name="isSuccess"> Операция завершилась удачно. </param>
		public TryResult(T value, bool isSuccess)
		{
			_value = value;
			IsSuccess = isSuccess;
		}

		/// <summary>
		///		Операция завершилась удачно.
		/// </summary>
		public bool IsSuccess
		{
			get
			{
				// The getter has a side effect: reading it unlocks Value for this instance.
				_isSuccessChecked = true;
				return _isSuccess;
			}
			private set => _isSuccess = value;
		}

		/// <summary>
		///		Значение.
		/// </summary>
		public T Value
		{
			get
			{
				if (!_isSuccessChecked)
				{
					// Reading Value before IsSuccess throws even when the result succeeded, so
					// callers must check success first.
					throw new InvalidOperationException("The value of IsSuccess property was not accessed before accessing Value.");
				}

				return _value;
			}

			private set => _value = value;
		}
	}
}
