/*
 * Creates GuiSettingsValidator instances bound to the server's broker name.
 */
using Common.Domain.Parameters;
using Common.Infrastructure.Server.GuiSettings.Infrastructure;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.Single, typeof(IGuiSettingsValidatorFactory))]
    public sealed class GuiSettingsValidatorFactory : IGuiSettingsValidatorFactory
    {
        private readonly IServerParametersService _serverParametersService;

        public GuiSettingsValidatorFactory(IServerParametersService serverParametersService)
        {
            _serverParametersService = serverParametersService;
        }

        public IGuiSettingsValidator Create()
        {
            // The broker name is read from the server parameters on every Create call, so each new
            // validator uses the value current at that moment.
            return new GuiSettingsValidator(_serverParametersService.ImmutableSimplifiedBrokerName);
        }
    }
}
