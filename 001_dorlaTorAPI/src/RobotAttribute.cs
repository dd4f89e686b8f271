using System;
using System.ComponentModel;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The Robot attribute applied on a class tells dorlaTor that the class has it's implementations of Robot overrides.
    /// </summary>
    public sealed class RobotAttribute : Attribute
    {
        /// <summary>
        /// Unlike the parameterless constructor, this one sets only Name and leaves AccessRights at
        /// its enum default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete]
        public RobotAttribute(string name)
        {
            Name = name;
        }

        public RobotAttribute()
        {
            AccessRights = AccessRights.FullAccess;
        }

        public string Name { get; private set; }

        public string TimeZone { get; set; }

        public AccessRights AccessRights { get; set; }
    }
}
