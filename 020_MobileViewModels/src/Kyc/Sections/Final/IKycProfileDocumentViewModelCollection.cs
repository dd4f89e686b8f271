/*
 * Collection of single-document view models: Contains tests an IFile, Create takes a file and
 * yields a Task of ServerResult, and AsUIThreadCollection exposes the items.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Connection.Promises;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileDocumentViewModelCollection : IDisposable
    {
        bool Contains(IFile file);
        IUIThreadCollection<IKycProfileSingleDocumentViewModel> AsUIThreadCollection();
        Task<ServerResult> Create(IFile file);
    }
}
