/*
 * Immutable record of one connectivity callback: when it was logged, which kind it was, and
 * optional free text such as the network handle, which defaults to null.
 */
using System;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityCallbackLogRecord
    {
        public DroidConnectivityCallbackLogRecord(DateTime dateTime, DroidConnectivityCallbackKind kind, string additionalInfo = null)
        {
            Kind = kind;
            AdditionalInfo = additionalInfo;
            DateTime = dateTime;
        }

        public DateTime DateTime { get; }

        public DroidConnectivityCallbackKind Kind { get; }

        public string AdditionalInfo { get; }
    }
}
