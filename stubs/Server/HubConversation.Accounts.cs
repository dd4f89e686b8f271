using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>
    /// The user's trading accounts: opening a demo or live account (with the token that opens it on the trading
    /// server), renaming and hiding one, the confirmation e-mail and the one-time token the cID web pages are opened with;
    /// the user's messages to the broker (the leverage change request is one) and the files they carry: uploaded in parts
    /// after the upload is started, downloaded in parts (content events) once complete.
    /// </summary>
    public sealed partial class HubConversation
    {
        private bool ServeAccounts(object message, string id)
        {
            switch (message)
            {
                case ProtoCIDCreateTraderAccountReq create:
                    if (SignedIn(id))
                    {
                        CreateAccount(create, id);
                    }
                    return true;
                case ProtoCIDSetPellaroTraderAccountNameReq rename:
                    if (SignedIn(id))
                    {
                        Connection.Send(State.RenameAccount(_user, rename.PellaroTraderAccountId, rename.AccountName?.Trim() ?? "") == null
                            ? Error("CH_TRADER_ACCOUNT_NOT_FOUND", $"No trading account {rename.PellaroTraderAccountId} for this user")
                            : new ProtoCIDSetPellaroTraderAccountNameRes(), id);
                    }
                    return true;
                case ProtoCIDHidePellaroTraderAccountReq hide:
                    if (SignedIn(id))
                    {
                        Connection.Send(State.HideAccount(_user, hide.PellaroTraderAccountId, hide.IsHidden) == null
                            ? Error("CH_TRADER_ACCOUNT_NOT_FOUND", $"No trading account {hide.PellaroTraderAccountId} for this user")
                            : new ProtoCIDHidePellaroTraderAccountRes(), id);
                    }
                    return true;
                case ProtoCIDSendConfirmationEmailReq:
                    if (SignedIn(id))
                    {
                        Connection.Log($"confirmation e-mail {State.SendConfirmationEmail(_user)} to {_user.Email}");
                        Connection.Send(new ProtoCIDSendConfirmationEmailRes(), id);
                    }
                    return true;
                case ProtoCIDGetOneTimeAuthTokenReq:
                    if (SignedIn(id))
                    {
                        Connection.Send(new ProtoCIDGetOneTimeAuthTokenRes { OneTimeAuthToken = State.IssueAuthToken(_user) }, id);
                    }
                    return true;
                case ProtoCIDPellaroGetKycUserReq kyc:
                    if (SignedIn(id))
                    {
                        Connection.Send(new ProtoCIDPellaroGetKycUserRes { Data = State.KycOf(_user, kyc.PlantId) }, id);
                    }
                    return true;
                case ProtoCIDStartFileUploadReq start:
                    if (SignedIn(id))
                    {
                        var file = State.StartChatFile(_user, start.FileName, start.FileSize);
                        Connection.Log($"chat file {file.Id} from {_user.Email}: {file.Name}, {file.Size} bytes");
                        Connection.Send(new ProtoCIDStartFileUploadRes { FileId = file.Id }, id);
                    }
                    return true;
                case ProtoCIDFileUploadReq upload:
                    if (SignedIn(id))
                    {
                        Connection.Send(State.AddChatFileContent(_user, upload.FileId, upload.Content ?? []) == null
                            ? Error("CH_FILE_NOT_FOUND", $"No upload of file {upload.FileId} with room for {upload.Content?.Length} more bytes")
                            : new ProtoCIDFileUploadRes(), id);
                    }
                    return true;
                case ProtoCIDFileDownloadReq download:
                    if (SignedIn(id))
                    {
                        var file = State.ChatFileOf(_user, download.FileId);
                        var content = file?.Content;
                        if (content == null || content.Length < file.Size)
                        {
                            Connection.Send(Error("CH_FILE_NOT_FOUND", $"No uploaded file {download.FileId}"), id);
                            return true;
                        }
                        Connection.Send(new ProtoCIDFileDownloadRes(), id);
                        foreach (var part in content.Chunk(64 * 1024))
                        {
                            Connection.Send(new ProtoCIDFileDownloadContentEvent { FileId = file.Id, Content = part });
                        }
                    }
                    return true;
                case ProtoCIDSendMessageToBrokerReq send:
                    if (SignedIn(id))
                    {
                        var attached = send.ShouldSerializeFileId() ? State.ChatFileOf(_user, send.FileId) : null;
                        if (send.ShouldSerializeFileId() && attached == null)
                        {
                            Connection.Send(Error("CH_FILE_NOT_FOUND", $"No file {send.FileId} of this user"), id);
                            return true;
                        }
                        var sent = State.AddChatMessage(_user, send.Text, attached);
                        Connection.Log($"chat message {sent.Id} from {_user.Email}: {sent.Text}{(attached == null ? "" : $" (file {attached.Id})")}");
                        Connection.Send(new ProtoCIDSendMessageToBrokerRes(), id);
                        Connection.Send(new ProtoCIDNewMessageEvent { Message = ToProto(sent) });
                    }
                    return true;
                case ProtoCIDGetMessageHistoryReq history:
                    if (SignedIn(id))
                    {
                        var messages = State.ChatOf(_user);
                        var response = new ProtoCIDGetMessageHistoryRes();
                        response.Message.AddRange((history.LastMessages ? messages.TakeLast(15)
                                : history.NewOnly ? messages.Where(m => m.Id > _chatSeen)
                                : messages.Where(m => m.Id >= history.FromMessageId && m.Id <= history.ToMessageId))
                            .Select(ToProto));
                        _chatSeen = messages.Select(m => m.Id).DefaultIfEmpty(_chatSeen).Max();
                        Connection.Send(response, id);
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The newest chat message this connection has handed out (messages after it are new).</summary>
        private long _chatSeen;

        private static ProtoCIDMessage ToProto(ChatMessage message) => new()
        {
            MessageId = message.Id,
            Text = message.Text,
            CreateTimestamp = new DateTimeOffset(message.Created).ToUnixTimeMilliseconds(),
            File = message.File == null ? null : new ProtoCIDMessageFile { FileId = message.File.Id, Name = message.File.Name, Size = message.File.Size }
        };

        private void CreateAccount(ProtoCIDCreateTraderAccountReq request, string id)
        {
            var currency = request.Currency;
            if (State.AssetNamed(currency) == null)
            {
                Connection.Send(Error("CH_INVALID_CURRENCY", $"Unknown deposit currency '{currency}'"), id);
                return;
            }
            if (!request.IsLive && request.DepositAmount <= 0)
            {
                Connection.Send(Error("CH_INVALID_DEPOSIT", "The deposit must be above zero"), id);
                return;
            }
            var template = State.AccountsOf(_user).FirstOrDefault(a => a.Live == request.IsLive);
            var account = State.OpenAccount(_user, request.IsLive, currency, request.IsLive ? 0 : (decimal)request.DepositAmount,
                Math.Max(1, request.LeverageInCents / 100),
                request.AccountType switch
                {
                    ProtoCHTraderAccountType.NETTED => "netted",
                    ProtoCHTraderAccountType.SPREAD_BETTING => "spread_betting",
                    _ => "hedged"
                },
                request.GroupId != 0 ? request.GroupId : template?.GroupId ?? (request.IsLive ? 2 : 1));
            Connection.Log($"opened {account.Environment} account {account.Login} for {_user.Email}");
            Connection.Send(new ProtoCIDCreateTraderAccountRes
            {
                PellaroTraderAccount = ToProto(account),
                AuthToken = State.IssueTradingToken(account)
            }, id);
        }

        /// <summary>Tells a signed-in user's connection about a new account of the user.</summary>
        private void OnAccountAdded(Account account)
        {
            var user = _user;
            if (user != null && account.UserId == user.UserId)
            {
                Connection.Send(new ProtoCHTraderAccountUpdateEvent
                {
                    Action = ProtoCHTraderAccountUpdateAction.Added,
                    PellaroTraderAccount = ToProto(account)
                });
            }
        }
    }
}
