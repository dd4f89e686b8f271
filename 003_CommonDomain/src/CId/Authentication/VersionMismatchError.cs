using Common.Domain.Connection;
using Mobile.LocalizedStrings;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Public class representing an error that's caused by the application using an old client version.
    /// </summary>
    public class VersionMismatchError : Error
    {
        /// <summary>
        /// The message comes from localized strings and uses the base constructor that takes only a
        /// description.
        /// </summary>
        public VersionMismatchError() : base(MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate)
        {
        }
    }
}
