namespace Core.Connection.Protobuf.Common.Extensions
{
    /// <summary>
    /// Writes money in its wire form, cents in a long.
    /// </summary>
    public static class ProtoMoneyToLongExtensions
    {
        /// <summary>
        /// The largest amount whose cents still fit in a long; larger amounts cannot be sent.
        /// </summary>
        public const decimal MaxProtoMoney = long.MaxValue / 100m;

        /// <summary>
        /// Rounds to whole cents (half away from zero); an amount past MaxProtoMoney throws
        /// OverflowException.
        /// </summary>
        public static long ToProtoMoney(this decimal money)
        {
            return checked((long)decimal.Round(money * 100m, 0, System.MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Money in units of 10^-digits, the form of a message that tells its own precision: 123.45
        /// with 2 digits is 12345. Rounds like ToProtoMoney.
        /// </summary>
        public static long ToProtoMoneyWithPrecision(this decimal money, int digits)
        {
            var scaled = money * (decimal)System.Math.Pow(10, digits);
            return checked((long)decimal.Round(scaled, 0, System.MidpointRounding.AwayFromZero));
        }
    }
}
