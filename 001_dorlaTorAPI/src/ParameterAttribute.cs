using System;
using System.ComponentModel;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The Parameter attribute applied on a property tells dorlaTor that the property can be configured by the user.
    /// </summary>
    public class ParameterAttribute : Attribute
    {
        /// <summary>
        /// Fixed at construction; null when the parameterless constructor is used.
        /// </summary>
        readonly string _name;

        public ParameterAttribute(string name)
        {
            _name = name;
        }

        public ParameterAttribute()
        {
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Default, minimum and maximum are typed as object, so one attribute serves parameters of
        /// any type. Step is 0 unless set.
        /// </summary>
        public object DefaultValue { get; set; }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public double Step { get; set; }

        /// <summary>
        /// Configuration widgets will be placed in a provided group (a tabbed panel)
        /// </summary>
        public string Group { get; set; }
    }
}
