using System;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Domain.Application.Configuration
{
    public class BrokerInfo : IBrokerInfo
    {
        public BrokerInfo(
            string brokerWebSite,
            string brokerWebSite2,
            Uri brokerMailTo,
            string liveAccountUrl,
            string reportHeader,
            string brokerName,
            string phone,
            string fax,
            int whiteLabelId,
            string copyrightInformation,
            string tradeMarkInforamtion,
            string brokerPendingPaymentUrl
        )
        {
            // The Uri constructor throws on a null or malformed string, so the primary web site is
            // mandatory.
            BrokerWebSite = new Uri(brokerWebSite);
            // The second site is optional: when IsNullOrEmpty reports the string blank, the
            // property stays null instead of the constructor throwing.
            BrokerWebSite2 = brokerWebSite2.IsNullOrEmpty() ? null : new Uri(brokerWebSite2);
            BrokerMailTo = brokerMailTo;
            LiveAccountUrl = liveAccountUrl;
            ReportHeader = reportHeader;
            BrokerName = brokerName;
            Phone = phone;
            Fax = fax;
            WhiteLabelId = whiteLabelId;
            CopyrightInformation = copyrightInformation;
            TradeMarkInforamtion = tradeMarkInforamtion;
            BrokerPendingPaymentUrl = brokerPendingPaymentUrl;
        }

        public Uri BrokerWebSite { get; }
        public Uri BrokerWebSite2 { get; }
        public Uri BrokerMailTo { get; }
        public string LiveAccountUrl { get; }
        public string ReportHeader { get; }
        public string BrokerName { get; }
        public string Phone { get; }
        public string Fax { get; }
        public int WhiteLabelId { get; }
        public string CopyrightInformation { get; }
        public string TradeMarkInforamtion { get; }
        public string BrokerPendingPaymentUrl { get; }
    }
}
