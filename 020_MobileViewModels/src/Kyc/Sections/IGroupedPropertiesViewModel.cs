/*
 * Describes a group of property view models identified by a nullable GroupId, which raises both
 * property and collection change notifications. AddProperty takes an optional index that is null
 * when omitted. IsContainProperty and IndexOfProperty look properties up, and CountProperties
 * gives the size.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IGroupedPropertiesViewModel : INotifyPropertyChanged, INotifyCollectionChanged
    {
        int? GroupId { get; }
        IUIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }

        void AddProperty(IKycProfilePropertyViewModel property, int? index = null);
        void RemoveProperty(IKycProfilePropertyViewModel property);
        bool IsContainProperty(IKycProfilePropertyViewModel property);
        int IndexOfProperty(IKycProfilePropertyViewModel property);
        int CountProperties();
    }
}
