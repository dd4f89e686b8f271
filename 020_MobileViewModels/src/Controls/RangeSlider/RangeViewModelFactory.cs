using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.RangeSlider
{
    /// <summary>
    /// Contract for range viewmodel factory.
    /// </summary>
    /// <seealso cref="IRangeViewModel" />
    public interface IRangeViewModelFactory
    {
        /// <summary>
        /// Creates the specified <see cref="IRangeViewModel" />.
        /// </summary>
        /// <param name="from">The start value of the range.</param>
        /// <param name="to">The end value of the range.</param>
        /// <param name="minValue">The minimum Value</param>
        /// <param name="maxValue">The maximum value</param>
        /// <returns>The created <see cref="IRangeViewModel" />.</returns>
        IRangeViewModel Create(decimal from, decimal to, decimal minValue, decimal maxValue);
    }

    /// <summary>
    /// Default implementation of specified range viewmodel factory.
    /// </summary>
    /// <seealso cref="IRangeViewModelFactory" />
    [Export(InstanceKind.Single, typeof(IRangeViewModelFactory))]
    public class RangeViewModelFactory: IRangeViewModelFactory
    {
        /// <summary>
        /// Arguments are passed through unchanged; the view model does not check that from &lt;= to
        /// or that min &lt;= max.
        /// </summary>
        public IRangeViewModel Create(decimal from, decimal to, decimal minValue, decimal maxValue) => 
            new RangeViewModel(from, to, minValue, maxValue);
    }
}
