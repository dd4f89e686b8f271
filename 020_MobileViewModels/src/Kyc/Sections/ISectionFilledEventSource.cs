/*
 * Pairs a SectionFilled event with a RaiseSectionFilled method, and both carry a section view
 * model.
 */
using System;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface ISectionFilledEventSource
    {
        event Action<IKycProfileSectionViewModel> SectionFilled;
        void RaiseSectionFilled(IKycProfileSectionViewModel sectionViewModel);
    }
}
