/*
 * A legal entity identified through IId, exposing only its reporting name.
 */
using Core.Framework.Extension.Connection;

namespace Common.Domain.Account.LegalEntities
{
    public interface ILegalEntity : IId
    {
        string ReportingName { get; }
    }
}
