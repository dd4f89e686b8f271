/*
 * Exposes a creation stamp whose type parameter is covariant.
 */
#pragma warning disable 1591
// ReSharper disable UnusedTypeParameter
namespace Core.Framework.Extension.Connection
{
	public interface IStampable<out TStamp>
	{
		TStamp CreationStamp { get; }
	}
}
