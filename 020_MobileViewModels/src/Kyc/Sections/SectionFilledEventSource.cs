/*
 * Singleton event hub: the sections manager raises SectionFilled with the section the user just
 * continued from, and every subscriber receives that section.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Sections
{
    [Export(InstanceKind.Single, typeof(ISectionFilledEventSource))]
    public class SectionFilledEventSource : ISectionFilledEventSource
    {
        public event Action<IKycProfileSectionViewModel> SectionFilled;

        public void RaiseSectionFilled(IKycProfileSectionViewModel sectionViewModel)
        {
            SectionFilled.Raise(sectionViewModel);
        }
    }
}
