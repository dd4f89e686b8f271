/*
 * Visitor over the chart control types, with one Visit overload per control kind so a caller's
 * overload resolution picks the handler for the concrete type.
 */
namespace dorlaTor.API.Internals.ChartControls
{
    internal interface IChartControlVisitor
    {
        void Visit(TextBlock textBlock);
        void Visit(DockPanel dockPanel);
        void Visit(Grid grid);
        void Visit(Border border);
        void Visit(Button button);
        void Visit(Canvas canvas);
        void Visit(CheckBox checkBox);
        void Visit(StackPanel stackPanel);
        void Visit(WrapPanel wrapPanel);
        void Visit(ToggleButton toggleButton);
        void Visit(RadioButton radioButton);
        void Visit(ScrollViewer scrollViewer);
        void Visit(Image imageControl);
        void Visit(TextBox textBox);
        void Visit(Polyline polyline);
        void Visit(Polygon polygon);
        void Visit(Line line);
        void Visit(Ellipse ellipse);
        void Visit(Rectangle rectangle);
        void Visit(CustomControl toggleButton);
    }

    /// <summary>
    /// The generic form adds GetResult for visitors that build a value. T is covariant (out), so a
    /// visitor of a derived result type can stand in where a base result type is expected.
    /// </summary>
    internal interface IChartControlVisitor<out T> : IChartControlVisitor
    {
        T GetResult();
    }
}
