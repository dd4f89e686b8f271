using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Core.Framework.Extension.Application.Exceptions;

namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
	/// <summary>
	/// A decimal number for an exception, from the type of its innermost exception and the methods
	/// of its stack trace. Obfuscated name parts are replaced before hashing, so the number stays
	/// the same from build to build.
	/// </summary>
	public class NumericHashService : INumericHashService
	{
		private const uint FnvOffsetBasis = 2166136261;
		private const uint FnvPrime = 16777619;

		private readonly IStackTraceParser _stackTraceParser;

		public NumericHashService(IStackTraceParser stackTraceParser)
		{
			_stackTraceParser = stackTraceParser;
		}

		public static NumericHashService Create()
		{
			return new NumericHashService(new StackTraceParser());
		}

		public string CalculateHashCode(Exception exception)
		{
			var baseException = exception.GetBaseException();
			// An exception that was never thrown has no trace of its own.
			var stackTrace = baseException.StackTrace ?? exception.StackTrace ?? string.Empty;
			var methods = _stackTraceParser.GetMethodsFrom(stackTrace, true).Select(method => method.ToString());
			var text = baseException.GetType().FullName + "|" + string.Join("|", methods);

			// 32-bit FNV-1a over the UTF-8 bytes.
			var hash = FnvOffsetBasis;
			foreach (var b in Encoding.UTF8.GetBytes(text))
			{
				hash ^= b;
				hash = unchecked(hash * FnvPrime);
			}

			return hash.ToString(CultureInfo.InvariantCulture);
		}
	}
}
