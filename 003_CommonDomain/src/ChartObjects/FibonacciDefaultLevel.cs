namespace Common.Domain.ChartObjects
{
    /// <summary>
    /// One level a new Fibonacci drawing starts with: its ratio (0.5 is the 50% level) and whether
    /// it is shown.
    /// </summary>
    public class FibonacciDefaultLevel
    {
        public FibonacciDefaultLevel(double value, bool isEnabled)
        {
            Value = value;
            IsEnabled = isEnabled;
        }

        public double Value { get; }

        public bool IsEnabled { get; }
    }
}
