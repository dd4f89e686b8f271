/*
 * A time zone id counts as valid exactly when the lookup returns without throwing; any exception,
 * of any type, gives false.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Mobile.AlgoModel.PluginSystem
{
    [Export(InstanceKind.Single, typeof(ITimeZoneIdValidator))]
    public class TimeZoneIdValidator : ITimeZoneIdValidator
    {
        public bool IsValid(string timeZoneId)
        {
            try
            {
                TimeZoneInfoProvider.FindSystemTimeZoneById(timeZoneId);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
