/*
 * Holds margin-call thresholds by alert type; the dictionary starts empty and its setter can
 * replace it whole.
 */
using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Persistence;

namespace Common.Infrastructure.Server.Connection.CId.Alerts
{
    public class CIdMarginCallValuesMemento : IRootMemento, IStorableMemento
    {
        public Dictionary<EmailAlertType, decimal> MarginCallValues { get; set; } = new Dictionary<EmailAlertType, decimal>();
    }
}
