namespace Server
{
    /// <summary>
    /// The accounts' side of the state: accounts opened while the stand-in runs (demo or live), their names, which ones the
    /// user hid, and the users who asked for a confirmation e-mail.
    /// </summary>
    public sealed partial class State
    {
        private readonly HashSet<long> _hiddenAccounts = new();
        private readonly Dictionary<long, int> _confirmationEmails = new();
        private readonly Dictionary<long, List<ChatMessage>> _chats = new();
        private readonly Dictionary<long, ChatFile> _chatFiles = new();

        /// <summary>Raised (outside the lock) when a user gets a new account.</summary>
        public event Action<Account> AccountAdded;

        /// <summary>Opens a new trading account for the user: the next login of its kind (demo 3..., live 5...).</summary>
        public Account OpenAccount(User user, bool live, string currency, decimal deposit, int leverage, string accountType, long groupId)
        {
            Account account;
            lock (_lock)
            {
                var logins = _accounts.Where(a => a.Live == live).Select(a => a.Login);
                account = new Account
                {
                    Id = _accounts.Select(a => a.Id).DefaultIfEmpty(500).Max() + 1,
                    UserId = user.UserId,
                    TraderId = _accounts.Select(a => a.TraderId).DefaultIfEmpty(70500).Max() + 1,
                    Login = logins.DefaultIfEmpty(live ? 5000100 : 3000100).Max() + 1,
                    Name = "",
                    Broker = Data.Accounts.FirstOrDefault()?.Broker,
                    BrokerTitle = Data.Accounts.FirstOrDefault()?.BrokerTitle,
                    Live = live,
                    Balance = deposit,
                    Currency = currency,
                    Leverage = leverage,
                    MaxLeverage = leverage,
                    AccountType = accountType,
                    GroupId = groupId,
                    Registered = DateTime.UtcNow
                };
                _accounts.Add(account);
            }
            AccountAdded?.Invoke(account);
            return account;
        }

        /// <summary>Gives the user's account a new name; null when the user has no such account.</summary>
        public Account RenameAccount(User user, long id, string name)
        {
            Account account;
            lock (_lock)
            {
                account = _accounts.FirstOrDefault(a => a.Id == id && a.UserId == user.UserId);
                if (account == null)
                {
                    return null;
                }
                account.Name = name;
            }
            AccountChanged?.Invoke(account);
            return account;
        }

        /// <summary>Hides or shows the user's account; null when the user has no such account.</summary>
        public Account HideAccount(User user, long id, bool hidden)
        {
            Account account;
            lock (_lock)
            {
                account = _accounts.FirstOrDefault(a => a.Id == id && a.UserId == user.UserId);
                if (account == null)
                {
                    return null;
                }
                if (hidden)
                {
                    _hiddenAccounts.Add(id);
                }
                else
                {
                    _hiddenAccounts.Remove(id);
                }
            }
            AccountChanged?.Invoke(account);
            return account;
        }

        public bool IsHidden(Account account)
        {
            lock (_lock)
            {
                return _hiddenAccounts.Contains(account.Id);
            }
        }

        /// <summary>Whether the user's e-mail address is confirmed (those listed unconfirmed in the data stay so: the link is never followed here).</summary>
        public bool IsEmailConfirmed(User user) =>
            !Data.UnconfirmedEmails.Contains(user.Email, StringComparer.OrdinalIgnoreCase);

        /// <summary>Counts a confirmation e-mail sent to the user; returns how many were sent so far.</summary>
        public int SendConfirmationEmail(User user)
        {
            lock (_lock)
            {
                return _confirmationEmails[user.UserId] = _confirmationEmails.GetValueOrDefault(user.UserId) + 1;
            }
        }

        /// <summary>Keeps a message the user sent to the broker, with the file it carries (or none); ids count from 1 per user.</summary>
        public ChatMessage AddChatMessage(User user, string text, ChatFile file = null)
        {
            lock (_lock)
            {
                if (!_chats.TryGetValue(user.UserId, out var chat))
                {
                    _chats[user.UserId] = chat = new List<ChatMessage>();
                }
                var message = new ChatMessage { Id = chat.Count + 1, Text = text, Created = DateTime.UtcNow, File = file };
                chat.Add(message);
                return message;
            }
        }

        /// <summary>Starts the upload of a file the user attaches to a chat message; ids count from 1 over all users.</summary>
        public ChatFile StartChatFile(User user, string name, long size)
        {
            lock (_lock)
            {
                var file = new ChatFile { Id = _chatFiles.Count + 1, UserId = user.UserId, Name = name, Size = size };
                _chatFiles[file.Id] = file;
                return file;
            }
        }

        /// <summary>The user's file of that id, or null.</summary>
        public ChatFile ChatFileOf(User user, long fileId)
        {
            lock (_lock)
            {
                return _chatFiles.TryGetValue(fileId, out var file) && file.UserId == user.UserId ? file : null;
            }
        }

        /// <summary>Adds the next part of the user's file; null when the user has no such file or the part goes beyond its size.</summary>
        public ChatFile AddChatFileContent(User user, long fileId, byte[] content)
        {
            lock (_lock)
            {
                var file = ChatFileOf(user, fileId);
                if (file == null || file.Content.Length + content.Length > file.Size)
                {
                    return null;
                }
                file.Content = [.. file.Content, .. content];
                return file;
            }
        }

        /// <summary>The user's chat with the broker, oldest first.</summary>
        public List<ChatMessage> ChatOf(User user)
        {
            lock (_lock)
            {
                return _chats.TryGetValue(user.UserId, out var chat) ? chat.ToList() : new List<ChatMessage>();
            }
        }
    }
}
