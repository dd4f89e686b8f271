/*
 * Turns a protobuf distance value into a domain decimal by its distance type. The uint overload
 * widens to long and reuses the same switch, so both overloads follow one rule.
 */
using System;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using ProtoGslDistanceType = Core.Connection.Protobuf.Server.Common.ProtoSymbolDistanceType;

namespace Common.Infrastructure.Symbols
{
	[Export(InstanceKind.Single, typeof(IDistanceValuesTranslator))]
	public class DistanceTypeValuesTranslator : IDistanceValuesTranslator
	{
		public decimal ToDomainByDistanceType(long protoValue, ProtoGslDistanceType distanceType)
		{
			switch (distanceType)
			{
				case ProtoGslDistanceType.PosPoints:
					// PosPoints values are returned unchanged as whole numbers.
					return protoValue;
				case ProtoGslDistanceType.Percents:
					// Percents values go through the shared ToMoneyFromCents conversion, so they
					// come back in a different scale from PosPoints values.
					return protoValue.ToMoneyFromCents();
				default:
					// Any distance type other than PosPoints or Percents throws.
					throw new ArgumentOutOfRangeException(nameof(distanceType), distanceType, null);
			}
		}
		
		public decimal ToDomainByDistanceType(uint protoValue, ProtoGslDistanceType distanceType)
		{
			// Widening uint to long never loses a value.
			return ToDomainByDistanceType((long)protoValue, distanceType);
		}
	}
}
