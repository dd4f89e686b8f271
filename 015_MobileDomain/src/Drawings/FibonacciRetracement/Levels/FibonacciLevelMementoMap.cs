/*
 * Maps the three level fields by key.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public class FibonacciLevelMementoMap : ClassMap<FibonacciLevelMemento>
    {
        public FibonacciLevelMementoMap()
        {
            Map("IsDisplayed", m => m.IsDisplayed, (m, value) => m.IsDisplayed = value);
            Map("Percentage", m => m.Percentage, (m, value) => m.Percentage = value);
            // Mapping InstanceId lets loaded levels keep their stored id instead of the Guid
            // generated in the constructor.
            Map("InstanceId", m => m.InstanceId, (m, value) => m.InstanceId = value);
        }
    }
}
