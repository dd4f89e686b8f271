/*
 * Fixed leverage labels written as ratio strings, from 1:50 up to 1:500. They are static readonly
 * fields, not constants.
 */
namespace Common.Domain.CId.ProfileManagement
{
    public static class DesiredAccountLeverageValues
    {
        public static readonly string Fifty = "1:50";
        public static readonly string OneHundred = "1:100";
        public static readonly string TwoHundred = "1:200";
        public static readonly string FourHundred = "1:400";
        public static readonly string FiveHundred = "1:500";
    }
}
