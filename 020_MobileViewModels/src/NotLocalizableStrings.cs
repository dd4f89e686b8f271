/*
 * Fixed English display strings the app shows without translation: copy card labels, account and
 * chart kind names, labels for outside data sources and sign-in providers, and messages for test
 * tools. As const fields, their values are compiled into each caller.
 */
namespace Mobile.ViewModels
{
    public static class NotLocalizableStrings
    {
        /// <summary>
        /// Copy card labels end in a colon, so a value can follow them directly, e.g. "P:" then a
        /// fee.
        /// </summary>
        public const string CopyManagementFee = "M:";
        public const string CopyMinInvestment = "Min. Inv.:";
        public const string CopyPerformanceFee = "P:";
        public const string CopyVolume = "V:";
        public const string ROI = "ROI";
        public const string ShortTermWithDivider = "Short-Term";
        public const string Intraday = "Intraday";
        public const string Target = "Target";
        public const string D = "D";
        public const string L = "L";
        public const string Demo = "Demo";
        public const string Live = "Live";
        public const string YearsShort = "Y";
        public const string MonthsShort = "M";
        public const string Renko = "Renko";
        public const string Range = "Range";
        public const string Tick = "Tick";
        public const string Autochartist = "Autochartist";
        public const string TradingCentral = "Trading Central";
        public const string NoData = "No Data";
        public const string CTraderCopy = "cTrader Copy";
        public const string Facebook = "Facebook";
        public const string Google = "Google";
        public const string LR = "LR";
        /// <summary>
        /// Full sentences shown by test tools, kept in English like every other entry here.
        /// </summary>
        public const string MemoryMeasurementEnabled = "Memory measurement has been enabled.";
        public const string TestTools = "Test Tools";
        public const string LogsAreActivated = "Logs are activated";
    }
}
