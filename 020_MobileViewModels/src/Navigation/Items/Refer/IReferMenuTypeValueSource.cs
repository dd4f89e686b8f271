/*
 * Per-dependency value source of ReferMenuType, adding no members itself.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Navigation.Items.Refer
{
    public interface IReferMenuTypeValueSource : IValueSourcePerDependency<ReferMenuType>
    {
    }
}
