/*
 * Produces a 64-bit SpookyHash V2 fingerprint, as a hex string, for an exception. It is keyed on
 * the innermost exception's type name and its cleaned stack trace, so repeats of the same failure
 * share one code.
 */
using System;
using System.Data.HashFunction;
using System.Data.HashFunction.SpookyHash;
using Core.Framework.Extension.Application.Exceptions;
using Mobile.ViewModels.Exceptions;

namespace Mobile.Infrastructure.Application.Exceptions
{
	public class HashCodeCalculator : IHashCodeCalculator
	{
		private const int HashSizeInBits = 64;

		private readonly IStackTraceCleaner _stackTraceCleaner;

		private readonly ISpookyHashV2 _spookyHashGenerator = SpookyHashV2Factory.Instance.Create(new SpookyHashConfig
		{
			HashSizeInBits = HashSizeInBits
		});

		public HashCodeCalculator(IStackTraceCleaner stackTraceCleaner)
		{
			_stackTraceCleaner = stackTraceCleaner;
		}

		public string CalculateHashCode(Exception exception)
		{
			var baseException = exception.GetBaseException();

			var exceptionName = baseException.GetType().Name;
			// If the base exception has no stack trace, for example one that was never thrown, the
			// outer exception's trace is used.
			var stackTrace = baseException.StackTrace ?? exception.StackTrace;
			string clearStackTrace = _stackTraceCleaner.ClearAndCut(stackTrace);

			// The name and trace are joined with no separator and encoded as UTF-8 before hashing.
			return CalculateHash(exceptionName + clearStackTrace);
		}

		private string CalculateHash(string customString)
		{
			return _spookyHashGenerator.ComputeHash(System.Text.Encoding.UTF8.GetBytes(customString)).AsHexString();
		}
	}
}
