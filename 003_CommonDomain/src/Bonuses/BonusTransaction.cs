using System;
using Common.Domain.Connection;

namespace Common.Domain.Bonuses
{
    
    /// <summary>
    /// Immutable record of one bonus transaction; every property is set only by the constructor.
    /// </summary>
    public class BonusTransaction : IBonusTransaction, IDomainObjectWithId
    {
        /// <summary>
        /// constructor
        /// </summary>
        public BonusTransaction(long id, BonusType bonusType, bool isConversion, decimal value, String note, DateTime dateTime)
        {
            DateTime = dateTime;
            Note = note;
            Value = value;
            IsConversion = isConversion;
            BonusType = bonusType;
            Id = id;
        }

        /// <summary>
        /// id
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// type of bonus
        /// </summary>
        public BonusType BonusType { get; private set; }

        /// <summary>
        /// note
        /// </summary>
        public string Note { get; private set; }

        /// <summary>
        /// is bonus converted 
        /// </summary>
        public bool IsConversion { get; private set; }

        /// <summary>
        /// value
        /// </summary>
        public decimal Value { get; private set; }

        /// <summary>
        /// DateTime
        /// </summary>
        public DateTime DateTime { get; private set; }
    }
}
