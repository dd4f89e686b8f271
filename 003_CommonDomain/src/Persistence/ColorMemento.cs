namespace Common.Domain.Persistence
{
    /// <summary>
    /// A colour as it is stored: its four parts.
    /// </summary>
    public class ColorMemento
    {
        public byte Alpha { get; set; }

        public byte Red { get; set; }

        public byte Green { get; set; }

        public byte Blue { get; set; }
    }
}
