/*
 * Supplies the transfer notes text for the current user, formatting a localized string with the
 * user's login, or null when no user is set. CalculateValue is the override the value-source base
 * class uses to produce the value. The constructor ties credential changes to Invalidate, so a
 * login change marks the value stale and listeners such as the bank details repository rebuild.
 * Dispose detaches that handler before disposing the base.
 */
namespace Common.Domain.Repositories.FundsManagement
{
    using Common.Domain.User;
    using Common.Domain.ValueSources;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Threading;

    using Mobile.LocalizedStrings;

    [Export(InstanceKind.Single, typeof(ITransferNotesValueSource))]
    public class TransferNotesValueSource : ValueSourcePerDependency<string>, ITransferNotesValueSource
    {
        private readonly ICurrentCredentialsProvider _currentCredentialsProvider;

        public TransferNotesValueSource(ICurrentCredentialsProvider currentCredentialsProvider)
            : base(ThreadKind.Main)
        {
            this._currentCredentialsProvider = currentCredentialsProvider;
            this._currentCredentialsProvider.CurrentCredentialsChanged += this.Invalidate;
        }

        protected override string CalculateValue()
        {
            var currentUser = this._currentCredentialsProvider.CurrentUser;
            // Null here flows into every requisite's notes when nobody is logged in.
            return currentUser != null ? string.Format(MobileStrings.FundsManagement_CreditAccount_0, currentUser.Login) : null;
        }

        public override void Dispose()
        {
            this._currentCredentialsProvider.CurrentCredentialsChanged -= this.Invalidate;
            base.Dispose();
        }
    }
}
