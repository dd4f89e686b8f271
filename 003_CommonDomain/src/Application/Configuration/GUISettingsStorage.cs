/*
 * Mutable container for stored GUI settings. Version, Format and a fixed simplified broker name
 * are plain values. Every other section, such as charts, color scheme, layout, languages,
 * leverages and currency lists, is held as a raw byte array. The contents of each array are not
 * interpreted here, so readers and writers elsewhere must agree on their encoding. All properties
 * have public setters and no defaults.
 */
using System;
using Core.GuiSettings;
using Core.GuiSettings.CId.Settings;
using ProtoBuf;

namespace Common.Domain.Application.Configuration
{
    public class GUISettingsStorage
    {
        public string Version { get; set; }
        public int Format { get; set; }
        public string ImmutableSimplifiedBrokerName { get; set; }
        /// <summary>
        /// Each byte[] property holds one settings section as opaque data and stays null until
        /// something assigns it.
        /// </summary>
        public byte[] CreateDemoAccount { get; set; }
        public byte[] CreateLiveAccount { get; set; }
        public byte[] Charts { get; set; }
        public byte[] FundsManagement { get; set; }
        public byte[] UserTimeOffset { get; set; }
        public byte[] ColorScheme { get; set; }
        public byte[] ApplicationLayout { get; set; }
        public byte[] StartupActions { get; set; }
        public byte[] CloseAction { get; set; }
        public byte[] PELLARO { get; set; }
        public byte[] MarketWatch { get; set; }
        public byte[] AdditionalTabInTradeWatch { get; set; }
        public byte[] Links { get; set; }
        public byte[] Leverages { get; set; }
        public byte[] DepositCurrencies { get; set; }
        public byte[] Language { get; set; }
        public byte[] ProfileManagement { get; set; }
        public byte[] ChangePassword { get; set; }
        public byte[] Partners { get; set; }
        public byte[] ChangingAccountProperties { get; set; }
        public byte[] Jurisdiction { get; set; }
        public byte[] PopularMarketsPerCountry { get; set; }
        public byte[] ContactInformation { get; set; }
        public byte[] LiveDepositCurrencies { get; set; }
        public byte[] DemoDepositCurrencies { get; set; }
    }
}
