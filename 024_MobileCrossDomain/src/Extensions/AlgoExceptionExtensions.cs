/*
 * Routes the creation of algo loading, activation and aborted exceptions through one injected
 * wrapper held in a static field, so callers build them without knowing the concrete exception
 * types. Initialize must run before any Create method, because each one calls through that field.
 */
using System;
using Mobile.CrossDomain.Exceptions;

namespace Mobile.CrossDomain.Extensions
{
	public static class AlgoExceptionExtensions
	{
		static IAlgoExceptionsWrapper _algoExceptionsWrapper;

		public static void Initialize(IAlgoExceptionsWrapper algoExceptionsWrapper)
		{
			// A later call replaces the wrapper for every caller in the process, since the field
			// is static.
			_algoExceptionsWrapper = algoExceptionsWrapper;
		}

		public static Exception CreateAlgoLoadingException(string message = null, Exception innerException = null)
		{
			return _algoExceptionsWrapper.CreateAlgoLoadingException(message, innerException);
		}

		public static Exception CreateAlgoActivationException(string message = null, Exception innerException = null)
		{
			return _algoExceptionsWrapper.CreateAlgoActivationException(message, innerException);
		}

		public static Exception CreateAlgoAbortedException(string message = null, Exception innerException = null)
		{
			return _algoExceptionsWrapper.CreateAlgoAbortedException(message, innerException);
		}
	}
}
