using System;

namespace Core.Container.Attributes
{
	/// <summary>
	/// Marks the constructor the container calls to create an exported class. The container takes
	/// the single public constructor (ReflectionDependencyFactory), so this names it for the reader.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
	public sealed class ImportingConstructorAttribute : Attribute
	{
	}
}
