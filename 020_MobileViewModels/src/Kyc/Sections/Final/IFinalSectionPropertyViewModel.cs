using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// One property of the final KYC section: an agreement or a document upload.
    /// </summary>
    public interface IFinalSectionPropertyViewModel : INotifyPropertyChanged, IDisposable
    {
    }
}
