using Common.Domain.CId;

namespace Mobile.Domain.Connection.Copy
{
	/// <summary>
	/// The CId connection to the Copy service, apart from the hub's own connection.
	/// </summary>
	public interface ICopyConnection : ICIdConnection
	{
	}
}
