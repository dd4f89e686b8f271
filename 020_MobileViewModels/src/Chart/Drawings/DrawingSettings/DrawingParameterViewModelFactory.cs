/*
 * Creates single settings rows, each bound to one drawing property. The property's current value
 * is read once as the row's starting value. A lambda writes each change straight back to the
 * drawing. Collection factories call these methods in the order the rows should appear.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    [Export(InstanceKind.Single, "Chart", typeof (IDrawingParameterViewModelFactory))]
    public class DrawingParameterViewModelFactory : IDrawingParameterViewModelFactory
    {
        private readonly IntegerParameterViewModelValidator _integerParameterViewModelValidator;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public DrawingParameterViewModelFactory(IntegerParameterViewModelValidator integerParameterViewModelValidator,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _integerParameterViewModelValidator = integerParameterViewModelValidator;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public INamedParameterViewModel CreateLineDashParameter(IMainThreadDrawing drawing)
        {
            // Reads LineDash as the starting value and writes each accepted value back; the
            // trailing arguments differ from line width only in the second one, 0 here against 1
            // there.
            return new NumberParameterViewModel<int>(
                _integerParameterViewModelValidator,
                drawing.LineDash,
                MobileStrings.LineDash,
                value => { drawing.LineDash = value; },
                1, 0, 5
            );
        }

        public INamedParameterViewModel CreateLineWidthParameter(IMainThreadDrawing drawing)
        {
            // Uses the same integer validator instance as the line dash row.
            return new NumberParameterViewModel<int>(
                _integerParameterViewModelValidator,
                drawing.LineWidth,
                MobileStrings.LineWidth,
                value => { drawing.LineWidth = value; },
                1, 1, 5
                );
        }

        public INamedParameterViewModel CreateColorParameter(IMainThreadDrawing drawing)
        {
            // No validator is passed; any color the view model reports is assigned to the drawing
            // as is.
            return new ColorParameterViewModel(
                MobileStrings.Color,
                drawing.Color,
                color => { drawing.Color = color; }
                );
        }

        /// <summary>
        /// Fibonacci-only; the Fibonacci factory places it first in its group.
        /// </summary>
        public INamedParameterViewModel CreateShowPricesParameter(IMainThreadFibonacciRetracement fibonacci)
        {
            return new SwitchBooleanParameterViewModel(
                fibonacci.ShowPrices,
                MobileStrings.ShowPrices,
                value => { fibonacci.ShowPrices = value; },
                _mobileRelayCommandFactory);
        }

        /// <summary>
        /// No command factory is passed; this view model builds its own toggle command.
        /// </summary>
        public IParameterViewModel CreateFibonacciLevelParameter(IFibonacciLevel fibonacciLevel)
        {
            return new FibonacciLevelDrawingParameterViewModel(fibonacciLevel);
        }

        /// <summary>
        /// Header rows carry a title only and write nothing back to a drawing.
        /// </summary>
        public INamedParameterViewModel CreateHeader(string title)
        {
            return new HeaderDrawingParameterViewModel(title);
        }

        public INamedParameterViewModel CreateExtendToInfinity(IDrawingWithExtendToInfinityOption drawing)
        {
            // Switch rows take the command factory so each can build its own toggle command.
            return new SwitchBooleanParameterViewModel(drawing.ExtendToInfinity, MobileStrings.ExtendToInfinity,
                value => drawing.ExtendToInfinity = value, _mobileRelayCommandFactory);
        }

        public INamedParameterViewModel CreateShowAngle(IDrawingWithShowAngleOption drawing)
        {
            return new SwitchBooleanParameterViewModel(drawing.ShowAngle, MobileStrings.ShowAngle,
                value => drawing.ShowAngle = value, _mobileRelayCommandFactory);
        }

        public INamedParameterViewModel CreateOpacity(IRectangle drawingRectangle)
        {
            // The opacity row writes back to the rectangle and watches it itself, so it receives
            // the rectangle along with the current OpacityPercent.
            return new IntegerOpacityDrawingParameterViewModel(drawingRectangle, drawingRectangle.OpacityPercent);
        }

        public INamedParameterViewModel CreateFillAreaWithColor(IRectangle drawingRectangle)
        {
            // Changing this switch updates FillAreaWithColor, which the opacity row reads on the
            // rectangle's Updated event to set its IsEnabled.
            return new SwitchBooleanParameterViewModel(
                drawingRectangle.FillAreaWithColor,
                MobileStrings.FillAreaWithColor,
                isSelected => drawingRectangle.FillAreaWithColor = isSelected,
                _mobileRelayCommandFactory
            );
        }
    }
}
