/*
 * Marker interface naming a per-dependency value source of DigitsInfo.
 */
using Common.Domain;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Base
{
    public interface IDigitsInfoValueSource : IValueSourcePerDependency<DigitsInfo>
    {
    }
}
