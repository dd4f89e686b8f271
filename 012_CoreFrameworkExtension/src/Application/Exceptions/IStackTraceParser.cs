/*
 * Extracts method signatures from stack-trace text and builds a cleaned message limited by a line
 * count.
 */
using System.Collections.Generic;

namespace Core.Framework.Extension.Application.Exceptions
{
	public interface IStackTraceParser
	{
		IEnumerable<IMethodSignature> GetMethodsFrom(string stackTrace, bool replaceEncryptedNames);
		string GetCleanExceptionMessage(string stackTrace, int linesToTake);
	}
}
