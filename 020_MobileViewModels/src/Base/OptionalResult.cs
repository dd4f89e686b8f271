/*
 * Pairs a success flag with a value and requires callers to read Success before Result.
 */
using System;

namespace Mobile.ViewModels.Base
{
	public static class OptionalResult
	{
		public static OptionalResult<T> CreateSuccess<T>(T result)
		{
			return new OptionalResult<T>(true, result);
		}

		public static OptionalResult<T> CreateFailure<T>()
		{
			// A failure carries default(T), which is null for reference types.
			return new OptionalResult<T>(false, default(T));
		}
	}

	public class OptionalResult<T>
	{
		private readonly T _resultOrNull;
		private readonly bool _success;
		/// <summary>
		/// Set by the Success getter. Until then, the Result getter throws.
		/// </summary>
		private bool _successChecked;

		public T Result
		{
			get
			{
				if (!_successChecked)
					throw new InvalidOperationException("Success must be checked before accessing Result");

				return _resultOrNull;
			}
		}

		public bool Success
		{
			get
			{
				_successChecked = true;
				return _success;
			}
		}

		public OptionalResult(bool success, T resultOrNull)
		{
			_success = success;
			_resultOrNull = resultOrNull;
		}
	}
}
