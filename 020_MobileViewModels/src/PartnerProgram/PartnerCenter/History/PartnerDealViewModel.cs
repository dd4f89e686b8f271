/*
 * Wraps one PartnerDeal as a bindable row for the partner deal history list. Each displayed
 * property reads a calculated field that the constructor creates from a lambda over the captured
 * deal. Execution time is the only converted value: the user time service maps it from UTC to the
 * user's time. The other values map straight across, with Account taken from Login, Volume from
 * FilledVolume and Reward from MarkupRevenue. Nothing in the class calls Refresh on these fields,
 * and the deal is held only by the field lambdas.
 */
using System;
using Common.Domain.Partner;
using Common.Domain.Time;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    [Export(InstanceKind.PerDependency, typeof(IPartnerDealViewModel))]
    public class PartnerDealViewModel : ViewModel, IPartnerDealViewModel
    {
        private readonly ICalculatedField<long> _accountField;
        private readonly ICalculatedField<long> _dealIdField;
        private readonly ICalculatedField<DateTime> _executionTimeField;
        private readonly ICalculatedField<decimal> _rewardField;
        private readonly ICalculatedField<string> _symbolNameField;
        private readonly ICalculatedField<decimal> _volumeField;

        /// <summary>
        /// The history tab's collection calls the deal factory once per repository item, and each
        /// call builds one of these rows; the deal and the time service are captured only by the
        /// lambdas below.
        /// </summary>
        public PartnerDealViewModel(PartnerDeal partnerDeal, IObsoleteUserTimeService userTimeService)
        {
            _dealIdField = CalculatedFields.CreateCalculatedField(this, nameof(DealId), () => partnerDeal.DealId);
            _executionTimeField = CalculatedFields.CreateCalculatedField(this, nameof(ExecutionTime),
                                                                         () => userTimeService
                                                                             .UtcToUserTime(partnerDeal.ExecutionTime));
            _accountField = CalculatedFields.CreateCalculatedField(this, nameof(Account), () => partnerDeal.Login);
            _symbolNameField = CalculatedFields.CreateCalculatedField(this, nameof(SymbolName),
                                                                      () => partnerDeal.SymbolName);
            _volumeField = CalculatedFields.CreateCalculatedField(this, nameof(Volume), () => partnerDeal.FilledVolume);
            _rewardField =
                CalculatedFields.CreateCalculatedField(this, nameof(Reward), () => partnerDeal.MarkupRevenue);
        }

        public long DealId => _dealIdField.Value;

        public DateTime ExecutionTime => _executionTimeField.Value;

        public long Account => _accountField.Value;

        public string SymbolName => _symbolNameField.Value;

        public decimal Volume => _volumeField.Value;

        public decimal Reward => _rewardField.Value;
    }
}
