namespace Mobile.Infrastructure.Connection.Copy
{
	/// <summary>
	/// Keeps the copy connection on while it is allowed.
	/// </summary>
	public interface ICopyConnectionSupervisor
	{
	}
}
