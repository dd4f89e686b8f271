/*
 * Coordinates sections. AddSection registers a section, ExpandedSection exposes the open one,
 * CanExpand reports whether a section may be expanded and Expand opens it, and
 * ContinueToNextSectionFrom moves on from a given section. Events report changes to a section's
 * expandability and to the expanded section.
 */
using System;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IKycProfileSectionsManager
    {
        IKycProfileSectionViewModel ExpandedSection { get; }
        void AddSection(IKycProfileSectionViewModel sectionViewModel);
        void Expand(IKycProfileSectionViewModel sectionViewModel);
        bool CanExpand(IKycProfileSectionViewModel sectionViewModel);
        void ContinueToNextSectionFrom(IKycProfileSectionViewModel sectionViewModel);

        event Action<IKycProfileSectionViewModel> CanExpandChanged;
        event Action ExpandedSectionChanged;
    }
}
