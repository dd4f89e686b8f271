/*
 * Mutable settings for embedded deposit and withdrawal: an enabled flag and the two starting URLs,
 * all with public setters.
 */
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Trading;
using Core.Container.Attributes;

namespace Common.Domain.Application.Configuration
{
    public class EmbeddedDepositWithdrawalConfiguration
    {       
        public bool IsEnabled { get; set; }
        public string DepositInitialUrl { get; set; }
        public string WithdrawalInitialUrl { get; set; }
    }
}
