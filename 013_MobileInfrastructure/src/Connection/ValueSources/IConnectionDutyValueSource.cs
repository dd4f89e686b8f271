using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.ValueSources
{
	/// <summary>
	/// What the server connection is due to do now.
	/// </summary>
	public interface IConnectionDutyValueSource : IValueSource<ConnectionDuty>
	{
	}
}
