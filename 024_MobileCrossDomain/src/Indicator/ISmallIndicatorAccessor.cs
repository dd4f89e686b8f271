using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Indicator
{
    /// <summary>
    /// The indicators accessor an algo gets as its Indicators property.
    /// </summary>
    public interface ISmallIndicatorAccessor : IIndicatorsAccessor
    {
    }
}
