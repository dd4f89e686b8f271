using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Elronex;
using Mobile.ViewModels.Navigation;
using System;

namespace Mobile.Infrastructure.Connection.ValueSources
{
  [Export(InstanceKind.Single, typeof(IAuthenticationViewModelShownValueSource))]
  public class AuthenticationViewModelShownValueSource : ValueSource<bool>, IAuthenticationViewModelShownValueSource
  {
    private readonly ITopViewModelService _topViewModelService;

    public AuthenticationViewModelShownValueSource(ITopViewModelService topViewModelService)
    {
      _topViewModelService = topViewModelService;
      _topViewModelService.ViewModelTypeExceptDialogsChanged += Invalidate;
    }

    /// <summary>
    /// True when the top non-dialog screen is an authentication or Elronex password-reset view
    /// model. A dialog over a login screen does not change the result, and no screen gives false.
    /// </summary>
    protected override bool CalculateValue()
    {
      var viewModelType = _topViewModelService.ViewModelTypeExceptDialogs;
      return viewModelType != null && IsAuthenticationScreenViewModel(viewModelType);
    }

    private static bool IsAuthenticationScreenViewModel(Type viewModelType)
    {
      return viewModelType.IsAssignableTo<IAuthenticationViewModelBase>() || viewModelType.IsAssignableTo<IElronexResetPasswordViewModel>();
    }
  }
}
