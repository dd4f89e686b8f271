using System;

namespace Core.Connection.Protobuf.Common.Extensions
{
    /// <summary>
    /// Reads money from its wire forms: cents (volumes, leverages, plain money fields), units of
    /// 10^-MoneyDigits (the money of a message that tells its own precision) and precise money,
    /// units of 10^-8.
    /// </summary>
    public static class ProtoMoneyExtensions
    {
        private const int CentsDigits = 2;
        private const int PreciseDigits = 8;

        public static decimal ToMoneyFromCents(this long cents)
        {
            return Scale(cents, CentsDigits);
        }

        public static decimal ToMoneyFromCents(this int cents)
        {
            return Scale(cents, CentsDigits);
        }

        public static decimal ToMoneyFromCents(this ulong cents)
        {
            return Scale(cents, CentsDigits);
        }

        /// <summary>
        /// Null when the optional field was not set on the message.
        /// </summary>
        public static decimal? ToMoneyFromCentsIfSpecified(this long cents, bool isSpecified)
        {
            return isSpecified ? ToMoneyFromCents(cents) : (decimal?)null;
        }

        public static decimal ToMoneyFromPrecise(this long precise)
        {
            return Scale(precise, PreciseDigits);
        }

        /// <summary>
        /// A value of the message scaled by the message's own MoneyDigits: 12345 with MoneyDigits 2
        /// is 123.45.
        /// </summary>
        public static decimal ToMoneyWithPrecision(this IProtoMoneyDigits message, long value)
        {
            return Scale(value, checked((int)message.MoneyDigits));
        }

        /// <summary>
        /// Null when the optional field was not set on the message.
        /// </summary>
        public static decimal? ToMoneyWithPrecisionIfSpecified(this IProtoMoneyDigits message, long value, bool isSpecified)
        {
            return isSpecified ? message.ToMoneyWithPrecision(value) : (decimal?)null;
        }

        private static decimal Scale(decimal value, int digits)
        {
            // decimal keeps the exact scaled value; dividing by a power of ten built as decimal
            // avoids the rounding a double would bring.
            return value / (decimal)Math.Pow(10, digits);
        }
    }
}
