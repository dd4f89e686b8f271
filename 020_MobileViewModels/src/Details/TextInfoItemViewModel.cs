using System;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Details
{
    /// <summary>
    /// A header and a value row; the value is read through the getter given at construction and
    /// read again on UpdateValue.
    /// </summary>
    public class TextInfoItemViewModel : ViewModel, ITextInfoItemViewModel
    {
        private readonly ICalculatedField<object> _valueField;

        public TextInfoItemViewModel(string header, Func<object> valueGetter,
            InfoItemTextStyleType textStyleType = InfoItemTextStyleType.Plain)
        {
            Header = header;
            TextStyleType = textStyleType;
            _valueField = CalculatedFields.CreateCalculatedField(this, nameof(Value), valueGetter);
        }

        public string Header { get; }

        public InfoItemTextStyleType TextStyleType { get; }

        public object Value => _valueField.Value;

        public void UpdateValue()
        {
            _valueField.Refresh();
        }
    }
}
