/*
 * A detail row whose text and guaranteed flag come from two calculated fields built over the
 * caller's getters. The properties return the fields' current values, and only UpdateValue makes
 * them read the getters again.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Details
{
    /// <summary>
    /// A stop-loss row that also marks whether the stop loss is guaranteed; both are read again on
    /// UpdateValue.
    /// </summary>
    public class TextInfoItemWithGuaranteedStopLossViewModel : ViewModel, ITextInfoItemWithGuaranteedStopLossViewModel
    {
        private readonly ICalculatedField<string> _valueField;
        private readonly ICalculatedField<bool> _isGuaranteedStopLossField;

        public TextInfoItemWithGuaranteedStopLossViewModel(string header, Func<string> valueGetter,
            Func<bool> isGuaranteedStopLossGetter)
        {
            Header = header;
            _valueField = CalculatedFields.CreateCalculatedField(this, nameof(Value), valueGetter);
            _isGuaranteedStopLossField = CalculatedFields.CreateCalculatedField(this, nameof(IsGuaranteedStopLoss),
                isGuaranteedStopLossGetter);
        }

        /// <summary>
        /// The header is fixed at construction; only Value and IsGuaranteedStopLoss can change
        /// afterwards.
        /// </summary>
        public string Header { get; }

        public string Value => _valueField.Value;

        public bool IsGuaranteedStopLoss => _isGuaranteedStopLossField.Value;

        public void UpdateValue()
        {
            // Both fields are refreshed in the same call so the text and the flag stay in step.
            _valueField.Refresh();
            _isGuaranteedStopLossField.Refresh();
        }
    }
}
