/*
 * A domain object marker that takes all its members from IId.
 */
using Core.Framework.Extension.Connection;

namespace Common.Domain
{
public interface IDomainObjectWithId : IId
{
}
}
