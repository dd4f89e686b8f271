using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.Single, typeof(IntegerParameterViewModelValidator))]
    public class IntegerParameterViewModelValidator : MobileValidatorBase<INumberParameterViewModel<int>>
    {
        public IntegerParameterViewModelValidator()
        {
            AddRule("Value", ValidateValue);
        }

        /// <summary>
        /// A null MinValue or MaxValue is taken as int.MinValue or int.MaxValue, so an unset
        /// bound is skipped rather than failing validation.
        /// </summary>
        private string ValidateValue(INumberParameterViewModel<int> viewmodel)
        {
            if (viewmodel.Value <= viewmodel.MaxValue.GetValueOrDefault(int.MaxValue) && viewmodel.Value >= viewmodel.MinValue.GetValueOrDefault(int.MinValue))
            {
                return null;
            }

            // Missing bounds are shown as int.MinValue and int.MaxValue in the message.
            return string.Format(MobileStrings.PleaseSet_0_Between_1_And_2, viewmodel.Name,
                viewmodel.MinValue.GetValueOrDefault(int.MinValue),
                viewmodel.MaxValue.GetValueOrDefault(int.MaxValue));
        }
    }
}
