/*
 * Gives the language part of the current culture name, read fresh at each access, for the language
 * fields in the auth requests.
 */
using System.Linq.Expressions;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using System;
using Common.ViewModels.Localization;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    [Export(InstanceKind.Single, typeof(IHubPreferedLangaugeProvider))]
    public class HubPreferedLangaugeProvider : IHubPreferedLangaugeProvider
    {
        private readonly Lazy<ICurrentCultureService> _currentCultureServiceMock;

        public HubPreferedLangaugeProvider(Lazy<ICurrentCultureService> currentCultureServiceMock)
        {
            // The constructor asserts that it runs on the main thread. The culture service is
            // wrapped in a Lazy, so it is only resolved on first read.
            ThreadAssert.IsMain();
            _currentCultureServiceMock = currentCultureServiceMock;
        }

        public string PreferedLanguage
        {
            get
            {
                var currentCultureName = _currentCultureServiceMock.Value.GetCurrentCultureName();
                var indexOfHyphen = currentCultureName.IndexOf('-');
                // The result is the text before the first hyphen. For example, "en-US" gives "en",
                // while "fr" has no hyphen and is returned whole.
                return (indexOfHyphen == -1) ? currentCultureName : currentCultureName.Substring(0, indexOfHyphen);
            }
        }
    }
}
