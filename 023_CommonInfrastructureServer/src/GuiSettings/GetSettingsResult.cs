/*
 * Carries the outcome of a settings fetch, with the success flag kept by PromiseResult and the
 * fetched GUISettings alongside it.
 */
using Common.Domain.Promises;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    public class GetSettingsResult : PromiseResult
    {
        public GetSettingsResult(bool succeed, GUISettings guiSettings) : base(succeed)
        {
            GUISettings = guiSettings;
        }

        public GUISettings GUISettings { get; }
    }
}
