/*
 * Backs the live chat page. It keeps a sorted, UI-thread view of message view models mirrored from
 * the message repository, plus a draft text, an optional draft attachment and a send command.
 * Calculated fields derive the scroll target, the attach-button visibility and the
 * attachment-processing flag. Handlers on the repository, message loader, send service and
 * last-attachment service refresh those fields and re-evaluate whether sending is possible.
 * Initialization can prefill the draft and pass a shared-file URI to an attachment handler. The
 * constructor subscribes to five events, and Dispose removes all five before disposing the owned
 * fields, commands and collections.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Repositories;
using Common.ViewModels.Collections;
using Common.ViewModels.Collections.Sorting;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Threading;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chat;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Files;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Apps.ChatApp
{
    /// <summary>
    /// Registered with the container under both the interface and the concrete type, with a new
    /// instance per dependency.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IChatAppViewModel), typeof(ChatAppViewModel))]
    public class ChatAppViewModel : PageViewModel<ChatAppViewModelParameters>, IChatAppViewModel
    {
        #region Private Fields

        /// <summary>
        /// Shared by every instance; used to log the incoming attachment URI.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger (nameof (ChatAppViewModel));

        private readonly IAnalyticService _analyticService;
        private readonly IFactory<IFile, IChatDraftAttachmentViewModel> _attachmentViewModelFactory;
        private readonly IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler> _chatAttachmentHandlerFactory;
        private readonly IChatMessageLoader _chatMessageLoader;
        /// <summary>
        /// Changing the draft calls OnDraftMessageChanged, which re-evaluates the send command and
        /// attach-button visibility.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _draftMessage;
        private readonly IDummyFileCompressor _dummyFileCompressor;
        /// <summary>
        /// Null while there are no messages, otherwise 0.
        /// </summary>
        private readonly ICalculatedField<int?> _indexToScroll;
        private readonly ICalculatedField<bool> _isAttachFileVisible;
        private readonly ICalculatedField<bool> _isAttachmentProcessing;
        private readonly IMobileThreadSafeField<bool> _isSendingMessage;
        private readonly ILastChatAttachmentService _lastAttachmentService;
        /// <summary>
        /// Starts at -1; every change runs the load-more check.
        /// </summary>
        private readonly IMobileThreadSafeField<int> _lastShownItemIndexMutable;
        private readonly IChatMarkMessagesAsReadMonitor _markMessagesAsReadMonitor;

        private readonly IAllChatMessageRepository _messageRepository;
        private readonly ISortedViewModelCollection<IChatMessageViewModel> _messages;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly ISendChatMessageService _sendChatMessageService;
        private readonly IFactory<string, ISharedFileAdapter> _sharedFileAdapterFactory;
        /// <summary>
        /// Plain field written only through the AttachmentViewModel setter. It is read directly by
        /// the calculated visibility and CanSendMessage.
        /// </summary>
        private IChatDraftAttachmentViewModel _attachmentViewModel;

        #endregion

        #region Construction

        public ChatAppViewModel (IAllChatMessageRepository messageRepository,
                                 IChatMessageLoader chatMessageLoader,
                                 IViewModelCollectionFactory viewModelCollectionFactory,
                                 IChatMessageViewModelFactory chatMessageViewModelFactory,
                                 ISendChatMessageService sendChatMessageService,
                                 IFactory<ILoadingStatusProvider, ILoadingStatusViewModel>
                                     loadingStatusViewModelFactory,
                                 IFactory<IChatMarkMessagesAsReadMonitor>
                                     chatWithBrokerMarkMessagesAsReadServiceFactory,
                                 IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
                                 IMultiAppNavigationService multiAppNavigationService,
                                 IAnalyticService analyticService, ILastChatAttachmentService lastAttachmentService,
                                 IFactory<IFile, IChatDraftAttachmentViewModel> attachmentViewModelFactory,
                                 IFactory<IChatShowAttachmentSourcePickerCommand>
                                     chatShowAttachmentSourcePickerCommandFactory,
                                 IFactory<string, ISharedFileAdapter> sharedFileAdapterFactory,
                                 IDummyFileCompressor dummyFileCompressor,
                                 IFactory<IFileAdapter, IFileCompressor, IChatAttachmentHandler>
                                     chatAttachmentHandlerFactory,
                                 IMainThreadDispatcher mainThreadDispatcher,
                                 IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base (mainThreadDispatcher, privateCancellationTokenFactory)
        {
            _messageRepository = messageRepository;
            _chatMessageLoader = chatMessageLoader;
            _sendChatMessageService = sendChatMessageService;
            _analyticService = analyticService;
            _lastAttachmentService = lastAttachmentService;
            _attachmentViewModelFactory = attachmentViewModelFactory;
            _sharedFileAdapterFactory = sharedFileAdapterFactory;
            _dummyFileCompressor = dummyFileCompressor;
            _chatAttachmentHandlerFactory = chatAttachmentHandlerFactory;
            _multiAppNavigationService = multiAppNavigationService;
            // The repository is passed as the loading-status provider, so the loading indicator
            // follows the repository's loading state.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create (_messageRepository);

            // Orders messages by descending Id, so the item at index 0 is the one with the highest
            // Id.
            IItemsComparer<IChatMessageViewModel> comparer =
                new ItemsRelayComparer<IChatMessageViewModel> (CompareMessageViewModels);
            // Mirrors the repository's Messages, creating one view model per message through the
            // factory and keeping them sorted by the comparer.
            _messages = viewModelCollectionFactory.CreateSorted
                (_messageRepository.Messages, chatMessageViewModelFactory.Create, comparer);
            // The UI-thread wrapper is what the view binds to, and it is disposed in Dispose.
            Messages = _messages.AsUIThreadCollection ();

            _markMessagesAsReadMonitor = chatWithBrokerMarkMessagesAsReadServiceFactory.Create ();

            // The command calls CanSendMessage for its enabled state, so every input to that check
            // must raise RaiseCanExecuteChanged when it changes.
            SendMessageCommand = asyncMobileRelayCommandWithBusyFactory.Create
                (SendMessage, CanSendMessage, true);
            _isSendingMessage = MobileThreadSafeFields.CreateMutable (this, false);
            _draftMessage = MobileThreadSafeFields.CreateMutable<string> (this, OnDraftMessageChanged);

            _analyticService.Track (new ChatOpenedEvent ());

            // Must exist before _isAttachFileVisible, because that field's formula reads
            // IsAttachmentProcessing, which reads this field.
            _isAttachmentProcessing = CalculatedFields.CreateCalculatedField (
                this, nameof (IsAttachmentProcessing), () => _lastAttachmentService.IsProcessing);
            _isAttachFileVisible = CalculatedFields.CreateCalculatedField (
                this, nameof (IsAttachFileVisible), () => _attachmentViewModel == null
                                                          && DraftMessage.IsNullOrEmpty ()
                                                          && !IsAttachmentProcessing);
            // 0 is the top of the descending-Id list, where the highest-Id message sits.
            _indexToScroll = CalculatedFields.CreateCalculatedField (
                this, nameof (IndexToScroll), () => _messages.IsEmpty ()
                                                        ? default (int?)
                                                        : 0);

            // Runs only after the calculated fields and SendMessageCommand exist, because the
            // AttachmentViewModel setter refreshes _isAttachFileVisible and raises the command's
            // CanExecuteChanged. This picks up an attachment the service already holds when the
            // page opens.
            ApplyLastAttachment ();

            ShowAttachmentSourcePickerCommand = chatShowAttachmentSourcePickerCommandFactory.Create ();
            // Only clears the service's attachment. AttachmentViewModel changes only when the
            // service raises Changed, which calls ApplyLastAttachment.
            DiscardAttachmentCommand = new MobileRelayCommand (() => { _lastAttachmentService.LastAttachment = null; });

            // The initial -1 does not trigger loading; only later values set by the view do.
            _lastShownItemIndexMutable =
                MobileThreadSafeFields.CreateMutable (this, -1, OnLastShownItemIndexChanged);

            // Subscriptions come last so that no handler runs before the fields it touches are
            // created.
            _sendChatMessageService.IsReadyChanged += SendChatMessageServiceReadyChanged;
            _lastAttachmentService.Changed += ApplyLastAttachment;
            _lastAttachmentService.IsProcessingChanged += OnAttachmentIsProcessingChanged;
            _chatMessageLoader.AddedOrUpdated += OnMessageAdded;
            _messageRepository.LastMessagesLoaded += OnLastMessagesLoaded;
        }

        /// <summary>
        /// Permits initialization more than once on the same instance; each run may replace the
        /// draft and process another attachment URI.
        /// </summary>
        public override bool IsSecondInitializationAllowed
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Properties

        public int? IndexToScroll
        {
            get
            {
                return _indexToScroll.Value;
            }
        }

        /// <summary>
        /// Set by the view as the user scrolls. Each new value may start loading older messages.
        /// </summary>
        public int LastShownItemIndex
        {
            get
            {
                return _lastShownItemIndexMutable.Get ();
            }

            [UsedImplicitly]
            set
            {
                _lastShownItemIndexMutable.Set (value);
            }
        }

        public bool IsAttachmentProcessing
        {
            get
            {
                return _isAttachmentProcessing.Value;
            }
        }

        public UIThreadCollection<IChatMessageViewModel> Messages { get; }
        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public bool IsAttachFileVisible
        {
            get
            {
                return _isAttachFileVisible.Value;
            }
        }

        /// <summary>
        /// Null when no attachment is pending; otherwise it wraps the last-attachment service's
        /// current file.
        /// </summary>
        public IChatDraftAttachmentViewModel AttachmentViewModel
        {
            get
            {
                return _attachmentViewModel;
            }

            private set
            {
                // After storing the value, both the attach-button visibility and the send
                // command's state are updated, since both depend on whether an attachment exists.
                SetProperty (ref _attachmentViewModel, value);
                _isAttachFileVisible.Refresh ();
                SendMessageCommand.RaiseCanExecuteChanged ();
            }
        }

        public bool IsSendingMessage
        {
            get
            {
                return _isSendingMessage.Get ();
            }

            private set
            {
                _isSendingMessage.Set (value);
            }
        }

        public IMobileCommand SendMessageCommand { get; }
        public IMobileCommand ShowAttachmentSourcePickerCommand { get; }
        public IMobileCommand DiscardAttachmentCommand { get; }

        public string DraftMessage
        {
            get
            {
                return _draftMessage.Get ();
            }

            set
            {
                _draftMessage.Set (value);
            }
        }

        /// <summary>
        /// Fixed screen identifier reported to analytics for this page.
        /// </summary>
        public override string AnalyticScreenId
        {
            get { return "LiveChat"; }
        }

        public override string Title
        {
            get { return MobileStrings.LiveChat; }
        }

        #endregion

        #region Methods

        #region IViewModel implementation

        /// <summary>
        /// Leaves the chat for the Trade app, with no parameter and a token that never cancels.
        /// </summary>
        public void HandleBackPressed ()
        {
            _multiAppNavigationService.NavigateTo (AppKind.Trade, null, Core.Framework.Extension.Cancellation.PublicCancellationToken.None);
        }

        #endregion

        /// <summary>
        /// Processing state feeds three things: the exposed flag, attach-button visibility and
        /// CanSendMessage. All three are refreshed in that order so visibility reads the updated
        /// flag.
        /// </summary>
        private void OnAttachmentIsProcessingChanged ()
        {
            _isAttachmentProcessing.Refresh ();
            _isAttachFileVisible.Refresh ();
            SendMessageCommand.RaiseCanExecuteChanged ();
        }

        protected override async Task InitializeAsync (ChatAppViewModelParameters chatAppViewModelParameters,
                                                       IPublicCancellationToken cancellationToken)
        {
            // Only a non-null InitialMessage replaces the draft. An empty string still clears it,
            // while null leaves the current draft as is.
            if (chatAppViewModelParameters.InitialMessage != null)
            {
                DraftMessage = chatAppViewModelParameters.InitialMessage;
            }

            await InitializeAttachment (chatAppViewModelParameters, cancellationToken);
        }

        /// <summary>
        /// Logs the URI before the null check, so a missing URI is logged too. A non-null URI is
        /// wrapped in a shared-file adapter, handed to a chat attachment handler built with the
        /// dummy compressor, and awaited with the caller's token.
        /// </summary>
        private async Task InitializeAttachment (ChatAppViewModelParameters chatAppViewModelParameters, IPublicCancellationToken publicCancellationToken)
        {
            string attachmentUri = chatAppViewModelParameters.AttachmentUri;
            _logger.Info($"Attachment Uri: {attachmentUri}");

            if (attachmentUri == null)
            {
                return;
            }

            ISharedFileAdapter adapter = _sharedFileAdapterFactory.Create (attachmentUri);
            IAttachmentHandler handler = _chatAttachmentHandlerFactory.Create (adapter, _dummyFileCompressor);
            await handler.GetAndHandleAsync (publicCancellationToken);
        }

        /// <summary>
        /// The scroll index changes from null to 0 once messages exist. PropertyChanged is raised
        /// explicitly here as well as through Refresh.
        /// </summary>
        private void OnLastMessagesLoaded ()
        {
            _indexToScroll.Refresh ();
            RaisePropertyChanged (nameof (IndexToScroll));
        }

        /// <summary>
        /// Same refresh as for a full load, so a newly added or updated message moves the view to
        /// index 0.
        /// </summary>
        private void OnMessageAdded (IChatMessage chatMessage)
        {
            _indexToScroll.Refresh ();
            RaisePropertyChanged (nameof (IndexToScroll));
        }

        /// <summary>
        /// Creates a fresh draft-attachment view model on each Changed event, or sets null when the
        /// service holds no attachment.
        /// </summary>
        private void ApplyLastAttachment ()
        {
            AttachmentViewModel = _lastAttachmentService.LastAttachment == null
                                      ? null
                                      : _attachmentViewModelFactory.Create (_lastAttachmentService.LastAttachment);
        }

        /// <summary>
        /// The comparison is negated to reverse the order. For Ids 5 and 7, 5.CompareTo(7) is -1,
        /// negated to 1, so 7 sorts before 5.
        /// </summary>
        private static int CompareMessageViewModels (IChatMessageViewModel firstViewModel,
                                                     IChatMessageViewModel secondViewModel)
        {
            return -(firstViewModel.Message.Id.CompareTo (secondViewModel.Message.Id));
        }

        /// <summary>
        /// Draft text affects both whether sending is allowed and whether the attach button shows,
        /// because the button is hidden while any text is typed.
        /// </summary>
        private void OnDraftMessageChanged ()
        {
            SendMessageCommand.RaiseCanExecuteChanged ();
            _isAttachFileVisible.Refresh ();
        }

        private void SendChatMessageServiceReadyChanged ()
        {
            SendMessageCommand.RaiseCanExecuteChanged ();
        }

        /// <summary>
        /// Sending needs a ready service and no attachment in progress, plus either non-blank text
        /// or an attachment. For example, "  " alone gives false, but "  " with an attachment gives
        /// true.
        /// </summary>
        private bool CanSendMessage ()
        {
            return _sendChatMessageService.IsReady && !IsAttachmentProcessing
                                                   && (! string.IsNullOrWhiteSpace(DraftMessage)
                                                       || _attachmentViewModel != null);
        }

        /// <summary>
        /// Marks the page as sending, then picks the plain or attachment send by whether a draft
        /// attachment exists. Neither send can be cancelled. On success it clears both the draft
        /// and the service's attachment. The sent event is tracked whether or not the send
        /// succeeded.
        /// </summary>
        private async Task SendMessage ()
        {
            IsSendingMessage = true;
            bool isSent;
            if (AttachmentViewModel == null)
            {
                isSent = await _sendChatMessageService.SendAsync (DraftMessage,
                                                                  PublicCancellationToken.None);
            }
            else
            {
                // With an attachment the text may be empty or blank, since CanSendMessage allows
                // that.
                isSent = await _sendChatMessageService.SendWithAttachmentAsync (DraftMessage,
                                                                                AttachmentViewModel.Attachment,
                                                                                PublicCancellationToken.None);
            }
            if (isSent)
            {
                // Clearing the draft runs OnDraftMessageChanged, which refreshes the send command
                // and attach-button visibility.
                DraftMessage = String.Empty;
                _lastAttachmentService.LastAttachment = null;
            }

            IsSendingMessage = false;
            _analyticService.Track (new ChatMessageSentEvent ());
        }

        private void OnLastShownItemIndexChanged (int lastShownItemIndex)
        {
            StartLoadingMoreItemsIfNeeded (lastShownItemIndex);
        }

        /// <summary>
        /// Loads more when the last visible index is within the final three positions. With 20
        /// messages the threshold is 20 - 1 - 2 = 17, so indices 17, 18 and 19 trigger loading.
        /// With no messages the threshold is -3, so any index triggers it.
        /// </summary>
        private void StartLoadingMoreItemsIfNeeded (int lastShownItemIndex)
        {
            const int itemsFromEnd = 2;

            if (lastShownItemIndex >= _messages.Count - 1 - itemsFromEnd)
            {
                _messageRepository.StartLoadingMore ();
            }
        }

        /// <summary>
        /// Unsubscribes every handler first so none runs against fields that are about to be
        /// disposed. Then it disposes the monitor, thread-safe fields, commands, the message
        /// collection and the loading status.
        /// </summary>
        public override void Dispose ()
        {
            _messageRepository.LastMessagesLoaded -= OnLastMessagesLoaded;
            _chatMessageLoader.AddedOrUpdated -= OnMessageAdded;
            _sendChatMessageService.IsReadyChanged -= SendChatMessageServiceReadyChanged;
            _lastAttachmentService.Changed -= ApplyLastAttachment;
            _lastAttachmentService.IsProcessingChanged -= OnAttachmentIsProcessingChanged;

            _markMessagesAsReadMonitor.Dispose ();
            _isSendingMessage.Dispose ();
            _draftMessage.Dispose ();
            _lastShownItemIndexMutable.Dispose ();
            DiscardAttachmentCommand.Dispose ();
            ShowAttachmentSourcePickerCommand.Dispose ();
            SendMessageCommand.Dispose ();
            Messages.Dispose ();
            LoadingStatusViewModel.Dispose ();
            base.Dispose ();
        }

        #endregion
    }
}
