/*
 * Value source that picks which refer menu to show from the introducing brokers GUI settings and
 * the build configuration. It is invalidated whenever that settings section is updated. Dispose
 * drops that subscription before base.Dispose.
 */
using Core.Container.Attributes;
using Common.Domain.Application.Configuration;
using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container;
using Core.GuiSettings.Model;

namespace Mobile.ViewModels.Navigation.Items.Refer
{
    [Export(InstanceKind.PerDependency, typeof(IReferMenuTypeValueSource))]
    public class ReferMenuTypeValueSource : ValueSourcePerDependency<ReferMenuType>, IReferMenuTypeValueSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICachedGuiSettings<IntroducingBrokersSettingsSection> _introducingBrokersSettingsSection;

        public ReferMenuTypeValueSource(IBuildConfiguration buildConfiguration,
            ICachedGuiSettings<IntroducingBrokersSettingsSection> introducingBrokersSettingsSection)
        {
            _buildConfiguration = buildConfiguration;
            _introducingBrokersSettingsSection = introducingBrokersSettingsSection;
            _introducingBrokersSettingsSection.Updated += Invalidate;
        }

        public override void Dispose()
        {
            _introducingBrokersSettingsSection.Updated -= Invalidate;
            base.Dispose();
        }


        #region Overrides

        /// <summary>
        /// The partner center setting wins over the build flag: when enabled it gives
        /// ReferralProgram whatever ShowRefer says. Otherwise ShowRefer false gives None and true
        /// gives SimpleShare.
        /// </summary>
        protected override ReferMenuType CalculateValue()
        {
            if (_introducingBrokersSettingsSection.Section.EnablePartnerCenter)
            {
                return ReferMenuType.ReferralProgram;
            }

            if (!_buildConfiguration.ShowRefer)
            {
                return ReferMenuType.None;
            }

            return ReferMenuType.SimpleShare;
        }
        #endregion
    }
}
