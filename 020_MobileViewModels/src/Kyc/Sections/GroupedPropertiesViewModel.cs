/*
 * Holds one group's properties in an observable list, exposed to the UI through a UI-thread
 * collection made by the injected factory. The owning section adds properties in order and finds
 * groups by GroupId or by membership.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Kyc.Properties;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Kyc.Sections
{
    /// <summary>
    /// One group of section properties shown together. PerDependency, so every factory call makes a
    /// new group.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IGroupedPropertiesViewModel))]
    public sealed class GroupedPropertiesViewModel : ViewModel, IGroupedPropertiesViewModel
    {
        private readonly ObservableCollection<IKycProfilePropertyViewModel> _propertiesInnerCollection;

        public GroupedPropertiesViewModel(int? groupId,
            IUIThreadCollectionFactory uiThreadCollectionFactory)
        {
            _propertiesInnerCollection = new ObservableCollection<IKycProfilePropertyViewModel>();
            GroupId = groupId;
            Properties = uiThreadCollectionFactory.Create(_propertiesInnerCollection);
        }

        public int? GroupId { get; }
        public IUIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }

        /// <summary>
        /// A null index appends; otherwise the property is inserted at that position, which
        /// ObservableCollection.Insert requires to be within 0..Count.
        /// </summary>
        public void AddProperty(IKycProfilePropertyViewModel property, int? index = null)
        {
            if (index == null)
            {
                _propertiesInnerCollection.Add(property);
            }
            else
            {
                _propertiesInnerCollection.Insert(index.Value, property);
            }
        }

        public void RemoveProperty(IKycProfilePropertyViewModel property)
        {
            _propertiesInnerCollection.Remove(property);
        }

        /// <summary>
        /// Matching uses the list's equality test. The section relies on it to find the group of a
        /// property whose GroupId is null.
        /// </summary>
        public bool IsContainProperty(IKycProfilePropertyViewModel property)
        {
            return _propertiesInnerCollection.Contains(property);
        }

        public int IndexOfProperty(IKycProfilePropertyViewModel property)
        {
            return _propertiesInnerCollection.IndexOf(property);
        }

        public int CountProperties()
        {
            return _propertiesInnerCollection.Count;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Only the UI-thread wrapper is disposed; the properties themselves are not disposed here.
        /// </summary>
        public void Dispose()
        {
            Properties?.Dispose();
        }
    }
}
