/*
 * Supplies one Language instance, built once per provider, with code "sah", culture "sah-RU" and
 * left-to-right layout.
 */
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Localization
{
    [Export(InstanceKind.Single, typeof(ITestLanguageProvider))]
    public class TestLanguageProvider : ITestLanguageProvider
    {
        public Language TestLanguage
        { get; } = new Language("sah", "sah-RU");
    }
}
