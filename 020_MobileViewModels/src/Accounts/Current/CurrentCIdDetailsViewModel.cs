/*
 * Shows details of the logged-in identity: a navigation header chosen once from the build
 * configuration, plus the user name, email and a formatted manage string, all read from the status
 * provider's LoggedInUser. The three user values are calculated fields built in the constructor.
 * The ProfileUpdated and LoggedIn events both lead to OnProfileUpdated, which refreshes all three.
 * Dispose detaches both handlers, so the provider stops calling into a discarded instance.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Connection;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts.Current;

[Export(InstanceKind.PerDependency, typeof(ICurrentCIdDetailsViewModel))]
public class CurrentCIdDetailsViewModel : ViewModel, ICurrentCIdDetailsViewModel
{
    private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
    private readonly ICalculatedField<string> _cTraderId;
    private readonly ICalculatedField<string> _manageCTraderId;
    private readonly ICalculatedField<string> _userName;

    public CurrentCIdDetailsViewModel(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IBuildConfiguration buildConfiguration)
    {
        _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
        // These subscriptions are removed in Dispose; both events end up refreshing the same three
        // fields.
        _cIdMainConnectionStatusProvider.ProfileUpdated += OnProfileUpdated;
        _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;

        // Computed once at construction into a get-only property, so it never changes for the life
        // of the instance.
        NavigationHeaderText = CalculateNavigationHeader(buildConfiguration);

        // With no logged-in user the null-conditional yields null, so UserName and CTraderId
        // become null instead of throwing.
        _userName = CalculatedFields.CreateCalculatedField(this, nameof(UserName), () => _cIdMainConnectionStatusProvider.LoggedInUser?.Nickname);
        // CTraderId shows the user's Email, not a separate identifier.
        _cTraderId = CalculatedFields.CreateCalculatedField(this, nameof(CTraderId), () => _cIdMainConnectionStatusProvider.LoggedInUser?.Email);
        // Embeds the same email as CTraderId in the localized manage template, which is why
        // OnProfileUpdated refreshes the two fields together.
        _manageCTraderId = CalculatedFields.CreateCalculatedField(this, nameof(ManageCTraderId), () => MobileStrings.CurrentCIdDetailsViewModel_Manage_0.Format(_cIdMainConnectionStatusProvider.LoggedInUser?.Email));
    }

    public string NavigationHeaderText { get; }

    public string CTraderId => _cTraderId.Value;

    public string ManageCTraderId => _manageCTraderId.Value;

    public string UserName => _userName.Value;

    private static string CalculateNavigationHeader(IBuildConfiguration buildConfiguration)
    {
        // The hard cast requires every build configuration passed in to implement
        // IElronexBuildConfiguration, or an InvalidCastException is thrown.
        if (((IElronexBuildConfiguration)buildConfiguration).IsElronexBroker)
        {
            return buildConfiguration.CTraderIdName;
        }

        // A null or empty ProductName falls through to SimplifiedProductName. For example, a
        // non-broker build with ProductName "" gets SimplifiedProductName as its header.
        if (!string.IsNullOrEmpty(buildConfiguration.ProductName))
        {
            return buildConfiguration.ProductName;
        }

        return buildConfiguration.SimplifiedProductName;
    }

    /// <summary>
    /// The event arguments are ignored; a login is handled exactly like a profile update.
    /// </summary>
    private void OnLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs)
    {
        OnProfileUpdated();
    }

    private void OnProfileUpdated()
    {
        _cTraderId.Refresh();
        _manageCTraderId.Refresh();
        _userName.Refresh();
    }

    public void Dispose()
    {
        _cIdMainConnectionStatusProvider.ProfileUpdated -= OnProfileUpdated;
        _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
    }
}
