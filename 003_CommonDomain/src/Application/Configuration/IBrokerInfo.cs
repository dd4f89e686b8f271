/*
 * Fixed broker branding and contact data: web sites and mail-to address as Uri values, a live
 * account URL, report header, name, phone, fax, white-label id, legal texts and a pending-payment
 * URL.
 */
using System;

namespace Common.Domain.Application.Configuration
{
    public interface IBrokerInfo
    {
        Uri BrokerWebSite { get; }
        Uri BrokerWebSite2 { get; }
        Uri BrokerMailTo { get; }

        string LiveAccountUrl { get; }

        string ReportHeader { get; }
        string BrokerName { get; }

        string Phone { get; }
        string Fax { get; }

        int WhiteLabelId { get; }
        string CopyrightInformation { get; }
        string TradeMarkInforamtion { get; }
        string BrokerPendingPaymentUrl { get; }
    }
}
