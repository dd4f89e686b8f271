/*
 * An attribute that names a pair of lines for a cloud and carries its opacity and two optional
 * color strings. AllowMultiple lets one class carry several; each starts at opacity 0.2, with both
 * colors null until set.
 */
using System;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CloudAttribute : Attribute
    {
        const double DefaultCloudOpacity = 0.2;

        public CloudAttribute(string firstLineName, string secondLineName)
        {
            FirstLineName = firstLineName;
            SecondLineName = secondLineName;
            Opacity = DefaultCloudOpacity;
        }

        public string FirstLineName { get; }

        public string SecondLineName { get; }

        public double Opacity { get; set; }

        public string FirstColor { get; set; }

        public string SecondColor { get; set; }
    }
}
