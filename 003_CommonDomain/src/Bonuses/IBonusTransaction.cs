/*
 * A bonus record: id, deposit or withdrawal type, note, conversion flag, decimal amount and
 * timestamp.
 */
using System;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Bonuses
{
    public interface IBonusTransaction : IDomainObjectWithId, IId
    {
        BonusType BonusType { get; }
        string Note { get; }
        bool IsConversion { get; }
        decimal Value { get; }
        DateTime DateTime { get; }
    }
}
