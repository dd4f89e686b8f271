/*
 * Shows one trader rank as a name and a commission percentage string, with IsSelected fixed at
 * construction. Both values are calculated fields that are refreshed together whenever the rank
 * raises Updated. Dispose detaches that handler.
 */
using Common.Domain.Partner;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.PerDependency, typeof(ITraderRankViewModel))]
    public class TraderRankViewModel : ViewModel, ITraderRankViewModel
    {
        private readonly ICalculatedField<string> _commissionField;
        private readonly ICalculatedField<string> _nameField;
        private readonly ITraderRank _traderRank;

        public TraderRankViewModel(ITraderRank traderRank, bool isSelected)
        {
            IsSelected = isSelected;
            _traderRank = traderRank;
            _traderRank.Updated += OnUpdated;

            _nameField = CalculatedFields.CreateCalculatedField(this, nameof(Name), () => _traderRank.Name);
            _commissionField = CalculatedFields.CreateCalculatedField(this, nameof(Commission), GetCommissionString);
        }

        public bool IsSelected { get; }

        public string Name => _nameField.Value;

        public string Commission => _commissionField.Value;

        /// <summary>
        /// Appends a percent sign to the rank's IBPercentage; for example, 30 becomes "30%".
        /// </summary>
        private string GetCommissionString() => string.Format("{0}%", _traderRank.IBPercentage);

        private void OnUpdated()
        {
            _nameField.Refresh();
            _commissionField.Refresh();
        }

        /// <summary>
        /// Dispose only unsubscribes; without it, the rank would keep calling OnUpdated on this
        /// instance.
        /// </summary>
        public void Dispose() => _traderRank.Updated -= OnUpdated;
    }
}
