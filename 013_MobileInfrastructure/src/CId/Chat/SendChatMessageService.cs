/*
 * Sends a chat text to the broker named by the server parameters, either alone or with a file.
 * Both methods first pass the readiness guard that the wrapper takes from the CId connection
 * manager. With a file, three steps run in order: a start-upload request returns the server's file
 * id, the message is sent carrying that id, and the bytes go to the upload service, which is not
 * awaited. Any refused request makes the method return false and skips every step after it.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Chat;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;

namespace Mobile.Infrastructure.CId.Chat
{
    /// <summary>
    /// Sends to the broker's chat over CId; ready while CId is. A message with a file first starts
    /// the upload to get the file id, sends the message naming it, then uploads the file in the
    /// background. The sent message comes back through the new-message event.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISendChatMessageService))]
    public class SendChatMessageService : ReadyStatusWrapper, ISendChatMessageService
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IServerParametersService _serverParametersService;
        private readonly IChatUploadAttachmentService _chatUploadAttachmentService;
        private readonly IUploadedCompressedImageRepository _uploadedCompressedImageRepository;

        public SendChatMessageService(ICIdMainConnectionManager cIdMainConnectionManager, IServerParametersService serverParametersService,
                                      IChatUploadAttachmentService chatUploadAttachmentService,
                                      IUploadedCompressedImageRepository uploadedCompressedImageRepository) : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _serverParametersService = serverParametersService;
            _chatUploadAttachmentService = chatUploadAttachmentService;
            _uploadedCompressedImageRepository = uploadedCompressedImageRepository;
        }

        public async Task<bool> SendAsync(string message, IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(SendChatMessageService));

            var request = new ProtoCIDSendMessageToBrokerReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                Text = message,
            };

            var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDSendMessageToBrokerRes>(request, cancellationToken);
            // Only the server's success flag reaches the caller; no error detail or message id is
            // passed back.
            return result.Succeed;
        }

        public async Task<bool> SendWithAttachmentAsync(string message, IFile file, IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(SendChatMessageService));

            var startUploadRequest = new ProtoCIDStartFileUploadReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                FileName = file.Name,
                FileSize = file.Data.Length,
            };

            var startUploadResult = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDStartFileUploadRes>(startUploadRequest, cancellationToken);
            // A refused start returns false before anything is stored or sent, so no file id
            // exists and no message names one.
            if (!startUploadResult.Succeed)
            {
                return false;
            }

            // The server-issued id ties together the stored preview copy, the message and every
            // later chunk request.
            var fileId = startUploadResult.Response.FileId;
            // The preview of an image being uploaded is shown from this copy.
            await _uploadedCompressedImageRepository.AddAsync(fileId, file);

            var request = new ProtoCIDSendMessageToBrokerReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                Text = message,
                FileId = fileId,
            };

            var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDSendMessageToBrokerRes>(request, cancellationToken);
            // A refusal here returns false before UploadAttachment is reached, so no chunk of the
            // file is sent.
            if (!result.Succeed)
            {
                return false;
            }

            // UploadAttachment returns at its first await, so true means the message was accepted,
            // not that the file has arrived. Progress and failure are reported through the upload
            // service's event and status updater. The same token is passed on, so cancelling it
            // later also ends the background upload.
            _chatUploadAttachmentService.UploadAttachment(fileId, file, cancellationToken);
            return true;
        }
    }
}
