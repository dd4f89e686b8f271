/*
 * Immutable legal entity record holding an id and a reporting name, exposed through both
 * ILegalEntity and IId.
 */
using Core.Framework.Extension.Connection;

namespace Common.Domain.Account.LegalEntities
{
public class LegalEntity : ILegalEntity, IId
{
    public LegalEntity(long id, string reportingName)
	{
		Id = id;
		ReportingName = reportingName;
	}
	
	public long Id { get; }
	public string ReportingName { get; }
}
}
