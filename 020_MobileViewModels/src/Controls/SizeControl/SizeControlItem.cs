/*
 * One selectable preset size: the number shown and the Size it stands for. Only the disabled flag
 * can change after construction, through SetIsDisabled.
 */
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public class SizeControlItem
    {
        public SizeControlItem(decimal displayValue, Size size, bool isDisabled = false)
        {
            DisplayValue = displayValue;
            Size = size;
            IsDisabled = isDisabled;
        }

        public decimal DisplayValue { get; }

        public Size Size { get; }

        public bool IsDisabled { get; private set; }

        public void SetIsDisabled(bool isDisabled)
        {
            IsDisabled = isDisabled;
        }
    }
}
