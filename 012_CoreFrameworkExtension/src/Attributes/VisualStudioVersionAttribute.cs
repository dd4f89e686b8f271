/*
 * An assembly-level attribute that carries a version string, read back through the
 * VisualStudioVersion property.
 */
using System;

namespace Core.Framework.Extension.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class VisualStudioVersionAttribute : Attribute
    {
        public VisualStudioVersionAttribute(string version)
        {
            VisualStudioVersion = version;
        }

        public string VisualStudioVersion { get; }
    }
}
