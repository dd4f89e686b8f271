/*
 * Holds one document's display state: a fixed Name plus State and Warning, which are stored in
 * mobile thread-safe fields. State starts as InProggress and Warning starts empty. Each setter
 * passes its property name along with the value. Dispose releases both fields.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    [Export(InstanceKind.PerDependency, typeof(IKycProfileSingleDocumentViewModel))]
    public class KycProfileSingleDocumentViewModel : ViewModel, IKycProfileSingleDocumentViewModel
    {
        private readonly IMobileThreadSafeField<KycProfileDocumentState> _state;
        private readonly IMobileThreadSafeField<string> _warning;

        public KycProfileSingleDocumentViewModel(string name)
        {
            Name = name;
            // KycProfileDocumentViewModelCollection later sets the state to Uploaded or HasWarning
            // for repository items, or to Uploaded after a successful upload.
            _state = MobileThreadSafeFields.CreateMutable(this, KycProfileDocumentState.InProggress);
            _warning = MobileThreadSafeFields.CreateMutable(this, string.Empty);
        }

        public string Name { get; }

        public KycProfileDocumentState State
        {
            get => _state.Get();
            set => _state.Set(value, nameof(State));
        }

        public string Warning
        {
            get => _warning.Get();
            set => _warning.Set(value, nameof(Warning));
        }

        public void Dispose()
        {
            _state.Dispose();
            _warning.Dispose();
        }
    }
}
