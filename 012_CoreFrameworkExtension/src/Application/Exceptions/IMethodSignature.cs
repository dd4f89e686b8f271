/*
 * Describes a method by its name and its list of parameter strings.
 */
using System.Collections.Generic;

namespace Core.Framework.Extension.Application.Exceptions
{
	public interface IMethodSignature
	{
		string Name { get; }
		IList<string> Parameters { get; }
	}
}
