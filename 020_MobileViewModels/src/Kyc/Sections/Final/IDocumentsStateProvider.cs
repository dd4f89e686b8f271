/*
 * State provider type that adds no members to IPropertyStateProvider.
 */
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IDocumentsStateProvider : IPropertyStateProvider
    {
    }
}
