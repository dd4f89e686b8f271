/*
 * Singleton that keeps the KYC sections in the order they were added and decides which one is
 * expanded. A section may be expanded only when every section before it is Completed. When a
 * section's state changes, every later section is told that its CanExpand may have changed.
 * Continuing from a section raises the section-filled event and then expands the next one, if
 * there is one.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Sections
{
    [Export(InstanceKind.Single, typeof(IKycProfileSectionsManager))]
    public class KycProfileSectionsManager : IKycProfileSectionsManager
    {
        private readonly ISectionFilledEventSource _sectionFilledEventSource;

        private IKycProfileSectionViewModel _expandedSection;
        private readonly LinkedList<IKycProfileSectionViewModel> _sections = new LinkedList<IKycProfileSectionViewModel>();

        public KycProfileSectionsManager(ISectionFilledEventSource sectionFilledEventSource)
        {
            _sectionFilledEventSource = sectionFilledEventSource;
        }

        public IKycProfileSectionViewModel ExpandedSection
        {
            get { return _expandedSection; }
            private set
            {
                // Setting the same section again raises no ExpandedSectionChanged.
                if (ExpandedSection == value)
                {
                    return;
                }

                _expandedSection = value;
                ExpandedSectionChanged.Raise();
            }
        }
        public event Action ExpandedSectionChanged;
        public event Action<IKycProfileSectionViewModel> CanExpandChanged;

        public void AddSection(IKycProfileSectionViewModel sectionViewModel)
        {
            _sections.AddLast(sectionViewModel);
            sectionViewModel.StateChanged += OnSectionStateChanged;
        }

        public void Expand(IKycProfileSectionViewModel sectionViewModel)
        {
            ExpandedSection = sectionViewModel;
        }

        public bool CanExpand(IKycProfileSectionViewModel sectionViewModel)
        {
            // Walks the sections in order. With A Completed, B Warning and C Draft, CanExpand(B)
            // is true, and CanExpand(C) is false because B is not Completed. A section that was
            // never added also gives false.
            foreach (var section in _sections)
            {
                if (section == sectionViewModel)
                {
                    return true;
                }

                if (section.State != SectionState.Completed)
                {
                    return false;
                }
            }
            return false;
        }

        public void ContinueToNextSectionFrom(IKycProfileSectionViewModel sectionViewModel)
        {
            // The event is raised before expanding, and also for the last section, which has no
            // next node and stays expanded.
            _sectionFilledEventSource.RaiseSectionFilled(sectionViewModel);

            var linkedListNode = FindSection(sectionViewModel);
            if (linkedListNode.Next != null)
            {
                Expand(linkedListNode.Next.Value);
            }
        }

        private void OnSectionStateChanged(IKycProfileSectionViewModel kycProfileSectionViewModel)
        {
            // Only sections after the changed one are notified, since a section's expandability
            // depends only on the sections before it.
            var nodeSection = FindSection(kycProfileSectionViewModel).Next;
            while (nodeSection != null)
            {
                CanExpandChanged.Raise(nodeSection.Value);
                nodeSection = nodeSection.Next;
            }
        }

        private LinkedListNode<IKycProfileSectionViewModel> FindSection(IKycProfileSectionViewModel sectionViewModel)
        {
            return _sections.Find(sectionViewModel);
        }
    }
}
