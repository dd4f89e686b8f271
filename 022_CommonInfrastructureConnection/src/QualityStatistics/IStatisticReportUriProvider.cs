namespace Common.Infrastructure.Connection.QualityStatistics
{
	/// <summary>
	/// Builds the address of the quality statistics report.
	/// </summary>
	public interface IStatisticReportUriProvider : IUriProvider
	{
	}
}
