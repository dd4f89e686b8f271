/*
 * Marks a type that carries a 64-bit numeric id.
 */
#pragma warning disable 1591
// ReSharper disable UnusedTypeParameter
namespace Core.Framework.Extension.Connection
{
	public interface IId
	{
		long Id { get; }
	}
}
