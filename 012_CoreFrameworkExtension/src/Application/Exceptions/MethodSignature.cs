/*
 * Holds a method name and its parameter list, both set once in the constructor.
 */
using System.Collections.Generic;

namespace Core.Framework.Extension.Application.Exceptions
{
	public class MethodSignature : IMethodSignature
	{
		public string Name { get; private set; }
		public IList<string> Parameters { get; private set; }

		public MethodSignature(string name, IList<string> parameters)
		{
			Name = name;
			Parameters = parameters;
		}

		public override string ToString()
		{
			// Example: name Open with parameters int and string gives "Open, Parameters: (int,
			// string)".
			return $"{Name}, Parameters: ({string.Join(", ", Parameters)})";
		}
	}
}
