/*
 * Resolves an algorithm's CLR type by looking up metadata.TypeFullName in the assembly containing
 * SimpleMovingAverageIndicator; names not found there give null.
 */
using System;
using Core.Container.Attributes;
using Mobile.CrossDomain.ClrType;
using Mobile.CrossDomain.Metadata;
using Common.Indicators;

namespace Mobile.Infrastructure.AlgoModel.Clr
{
  [Export(InstanceKind.Single, typeof(IClrTypeProvider))]
  public class MobileClrTypeProvider : IClrTypeProvider
  {
    public Type GetClrType(AlgoMetadata metadata)
    {
        return typeof(SimpleMovingAverageIndicator).Assembly.GetType(metadata.TypeFullName);
    }
  }
}
