/*
 * Nothing is drawn, and layer insets are not kept.
 */
namespace Android.Graphics.Drawables
{
    public class LayerDrawable : Drawable
    {
        private readonly List<Drawable> _layers;
        private readonly List<int> _ids;

        public LayerDrawable(Drawable[] layers)
        {
            _layers = (layers ?? Array.Empty<Drawable>()).ToList();
            _ids = _layers.Select(_ => 0).ToList();
        }

        public int NumberOfLayers => _layers.Count;

        public override int IntrinsicWidth => _layers.Count == 0 ? -1 : _layers.Max(l => l?.IntrinsicWidth ?? -1);

        public override int IntrinsicHeight => _layers.Count == 0 ? -1 : _layers.Max(l => l?.IntrinsicHeight ?? -1);

        public Drawable GetDrawable(int index) => _layers[index];

        public int GetId(int index) => _ids[index];

        public void SetId(int index, int id) => _ids[index] = id;

        public Drawable FindDrawableByLayerId(int id)
        {
            // IndexOf finds the first layer with the id, while Android's search starts from the
            // topmost layer.
            var index = _ids.IndexOf(id);
            return index < 0 ? null : _layers[index];
        }

        public bool SetDrawableByLayerId(int id, Drawable drawable)
        {
            var index = _ids.IndexOf(id);
            if (index < 0)
            {
                return false;
            }

            _layers[index] = drawable;
            return true;
        }

        public void SetDrawable(int index, Drawable drawable) => _layers[index] = drawable;

        public int AddLayer(Drawable drawable)
        {
            _layers.Add(drawable);
            _ids.Add(0);
            return _layers.Count - 1;
        }

        public override Drawable Mutate()
        {
            for (var i = 0; i < _layers.Count; i++)
            {
                _layers[i] = _layers[i]?.Mutate();
            }

            return this;
        }
    }
}
