/*
 * Holds a deposit amount for one asset, with preset choices and an upper bound taken from
 * DepositConstants for that asset name. The amount starts at the first preset, each change raises
 * ValueChanged, and validation runs when Value changes.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Common.ViewModels.Login;
using Common.ViewModels.Validation;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Login
{
    [Export(InstanceKind.PerDependency, typeof(IDepositViewModel))]
    public class DepositViewModel : ViewModelWithPropagatedValidation, IDepositViewModel
    {
        private readonly IMobileThreadSafeField<decimal> _value;

        /// <summary>
        /// The minimum of 0.00000001 is the same for every asset; only the maximum depends on the
        /// asset name.
        /// </summary>
        public DepositViewModel(string depositAssetName) : base(
            new DepositViewModelValidator(0.00000001M, DepositConstants.GetDepositMax(depositAssetName)),
            ValidationMode.OnExactPropertyChanged)
        {
            PredefinedValues = DepositConstants.GetDefaultDeposits(depositAssetName);
            // First() requires GetDefaultDeposits to return at least one preset, or construction
            // throws.
            _value = MobileThreadSafeFields.CreateMutable(this, PredefinedValues.First(), OnValueChanged);
        }

        public decimal[] PredefinedValues { get; }

        public decimal Value
        {
            get => _value.Get();
            set => _value.Set(value);
        }

        public event Action ValueChanged;

        private void OnValueChanged()
        {
            ValueChanged.Raise();
        }

        public override void Dispose()
        {
            _value.Dispose();
            base.Dispose();
        }
    }
}
