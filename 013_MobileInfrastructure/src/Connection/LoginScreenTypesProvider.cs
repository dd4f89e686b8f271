/*
 * Picks, on first use, which view model types serve the login and sign-up screens. The choice
 * rests on two build configuration flags and is kept for the life of the single exported instance.
 * Both properties go through the same lazy initializer, so whichever is read first settles both.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Configuration.Elronex;
using Core.Container.Attributes;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.CId.Elronex;
using System;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(ILoginScreenTypesProvider))]
  public class LoginScreenTypesProvider : ILoginScreenTypesProvider
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private Type _loginViewModelType;
    private Type _signUpViewModelType;

    public LoginScreenTypesProvider(IBuildConfiguration buildConfiguration)
    {
      _buildConfiguration = buildConfiguration;
    }

    public Type LoginViewModelType
    {
      get
      {
        InitViewModelTypesIfNeeded();
        return _loginViewModelType;
      }
    }

    public Type SignUpViewModelType
    {
      get
      {
        InitViewModelTypesIfNeeded();
        return _signUpViewModelType;
      }
    }

    /// <summary>
    /// A null login type marks the choice as not made yet. Every branch below sets both fields
    /// together, so checking one is enough. The last branch is the default for builds with neither
    /// flag set.
    /// </summary>
    private void InitViewModelTypesIfNeeded()
    {
      if (_loginViewModelType != null)
      {
        return;
      }

      // The Elronex check comes first, so it wins when both build flags are set.
      if (_buildConfiguration.IsElronexBroker)
      {
        _loginViewModelType = typeof(ElronexLoginViewModel);
        _signUpViewModelType = typeof(CIdCreateAccountViewModel);
        return;
      }

      if (_buildConfiguration.CustomSolsatoAuthScreen)
      {
        // The Solsato screen handles both login and sign-up.
        _loginViewModelType = typeof(SolsatoAuthenticationViewModel);
        _signUpViewModelType = typeof(SolsatoAuthenticationViewModel);
        return;
      }

      _loginViewModelType = typeof(CIdLoginViewModel);
      _signUpViewModelType = typeof(CIdCreateAccountViewModel);
    }
  }
}
