/*
 * Contract that returns a CLR Type for a given AlgoMetadata.
 */
using System;
using Mobile.CrossDomain.Metadata;

namespace Mobile.CrossDomain.ClrType
{
  public interface IClrTypeProvider
  {
    Type GetClrType(AlgoMetadata metadata);
  }
}
