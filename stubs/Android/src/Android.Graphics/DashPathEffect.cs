namespace Android.Graphics
{
    public class DashPathEffect : PathEffect
    {
        /// <summary>
        /// Android throws IllegalArgumentException when intervals has fewer than two or an odd
        /// number of entries; no check here.
        /// </summary>
        public DashPathEffect(float[] intervals, float phase)
        {
            Intervals = intervals;
            Phase = phase;
        }

        public float[] Intervals { get; }

        public float Phase { get; }
    }
}
