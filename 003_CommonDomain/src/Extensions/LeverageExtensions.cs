/*
 * Rounds leverage up to a whole number: 1.2 gives 2 and -1.8 gives -1.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Extensions
{
	public static class LeverageExtensions
	{
        public static int RoundedLeverage(this decimal value)
        {
            return (int)Math.Ceiling(value);
        }

        /// <summary>
        /// The checked cast makes a ceiling that is out of int range, or NaN, throw
        /// OverflowException.
        /// </summary>
        public static int RoundedLeverage(this double value)
        {
            return checked((int)Math.Ceiling(value));
        }
	}
}
