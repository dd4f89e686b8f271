/*
 * Accepts a value inside the inclusive Min..Max range that is a whole multiple of Step. With Min
 * 0.01 and Step 0.01, 0.05 passes and 0.055 fails. A Step of zero makes the decimal remainder
 * throw.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.SizeControl
{
    [Export(InstanceKind.PerDependency, typeof(ISizeValidator))]
    public class SizeValidator : ISizeValidator
    {
        private readonly ISizeConstraints _constraints;

        public SizeValidator(ISizeConstraints constraints)
        {
            _constraints = constraints;
        }

        public bool IsValid(decimal value)
        {
            return _constraints.Min <= value && _constraints.Max >= value && value%_constraints.Step == 0;
        }
    }
}
