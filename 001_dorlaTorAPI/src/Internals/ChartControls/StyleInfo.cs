using Core.Framework.Extension.Chart;

namespace dorlaTor.API.Internals.ChartControls
{
    /// <summary>
    /// One Style.Set entry: the value of a property for the states in ControlState (None means
    /// every state).
    /// </summary>
    internal class StyleInfo
    {
        public StyleInfo(ControlProperty property, object value, ControlState controlState)
        {
            Property = property;
            Value = value;
            ControlState = controlState;
        }

        public ControlProperty Property { get; }

        public object Value { get; }

        public ControlState ControlState { get; }
    }
}
