/*
 * Reads the build configuration's swap-free flag once at construction and exposes that value
 * unchanged for the singleton's life.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;

namespace Common.ViewModels.Login;

[Export(InstanceKind.Single, typeof(IIsSwapFreeEnabledProvider))]
public class IsSwapFreeEnabledProvider : IIsSwapFreeEnabledProvider
{
    public IsSwapFreeEnabledProvider(IBuildConfiguration buildConfiguration)
    {
        IsSwapFreeEnabled = buildConfiguration.IsSwapFreeEnabled;
    }

    public bool IsSwapFreeEnabled { get; }
}
