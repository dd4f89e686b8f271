/*
 * Fewer drawable tags and attributes are handled than on Android, and an unknown tag gives a
 * transparent drawable where Android throws.
 */
using System.Globalization;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Util;

namespace Android.Graphics.Drawables
{
    /// <summary>Builds drawables from drawable XML elements.</summary>
    internal static class DrawableInflater
    {
        private static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";

        public static Drawable Inflate(Resources resources, XElement element, Resources.Theme theme)
        {
            switch (element.Name.LocalName)
            {
                case "shape":
                    return Shape(resources, element, theme);
                case "selector":
                    var states = new StateListDrawable();
                    foreach (var item in element.Elements("item"))
                    {
                        var spec = item.Attributes()
                                       .Where(a => a.Name.Namespace == Android && a.Name.LocalName.StartsWith("state_", StringComparison.Ordinal))
                                       .Select(a => (Id: AndroidResources.GetIdentifier(a.Name.LocalName, "attr"), On: a.Value == "true"))
                                       .Where(s => s.Id != 0)
                                       .Select(s => s.On ? s.Id : -s.Id)
                                       .ToArray();
                        states.AddState(spec, Child(resources, item, theme));
                    }

                    return states;
                case "layer-list":
                // A ripple becomes a plain layer list, and its color is ignored.
                case "ripple":
                    var items = element.Elements("item").ToList();
                    var layers = new LayerDrawable(items.Select(i => Child(resources, i, theme)).ToArray());
                    for (var i = 0; i < items.Count; i++)
                    {
                        var id = resources.ReferenceId(Attr(items[i], "id"));
                        if (id != 0)
                        {
                            layers.SetId(i, id);
                        }
                    }

                    return layers;
                case "inset":
                    return new InsetDrawable(Child(resources, element, theme),
                        Dimension(resources, element, "insetLeft", "inset"), Dimension(resources, element, "insetTop", "inset"),
                        Dimension(resources, element, "insetRight", "inset"), Dimension(resources, element, "insetBottom", "inset"));
                case "scale":
                    // scaleWidth, scaleHeight and scaleGravity are ignored; Center and factors of
                    // 1 are used instead.
                    return new ScaleDrawable(Child(resources, element, theme), Views.GravityFlags.Center, 1, 1);
                case "color":
                    return new ColorDrawable(Colour(resources, Attr(element, "color"), theme));
                case "bitmap":
                    var bitmapId = resources.ReferenceId(Attr(element, "src"));
                    // The referenced drawable is returned as is, and gravity and tile mode are
                    // ignored.
                    return bitmapId != 0 ? resources.GetDrawable(bitmapId, theme) : new ColorDrawable(Color.Transparent);
                case "vector":
                    // Only width and height are kept, and the vector's paths are never drawn.
                    return new SizedDrawable(Dimension(resources, element, "width", null), Dimension(resources, element, "height", null));
                default:
                    return new ColorDrawable(Color.Transparent);
            }
        }

        private static Drawable Shape(Resources resources, XElement element, Resources.Theme theme)
        {
            var shape = new GradientDrawable();
            // Only solid, stroke, corner radius and size are read; gradient, padding and
            // per-corner radii are skipped.
            shape.SetShape(Attr(element, "shape") switch
            {
                "oval" => ShapeType.Oval,
                "line" => ShapeType.Line,
                "ring" => ShapeType.Ring,
                _ => ShapeType.Rectangle,
            });
            var solid = element.Element("solid");
            if (solid != null)
            {
                shape.SetColor(Colour(resources, Attr(solid, "color"), theme).ToArgb());
            }

            var stroke = element.Element("stroke");
            if (stroke != null)
            {
                shape.SetStroke(Dimension(resources, stroke, "width", null), Colour(resources, Attr(stroke, "color"), theme));
            }

            var corners = element.Element("corners");
            if (corners != null)
            {
                shape.SetCornerRadius(Dimension(resources, corners, "radius", null));
            }

            var size = element.Element("size");
            if (size != null)
            {
                shape.SetSize(Dimension(resources, size, "width", null), Dimension(resources, size, "height", null));
            }

            return shape;
        }

        private static Drawable Child(Resources resources, XElement item, Resources.Theme theme)
        {
            var reference = Attr(item, "drawable");
            if (reference != null)
            {
                var id = resources.ReferenceId(reference);
                if (id != 0)
                {
                    return resources.GetDrawable(id, theme);
                }

                if (Color.TryParse(resources.Resolve(reference, theme), out var color))
                {
                    return new ColorDrawable(color);
                }
            }

            var child = item.Elements().FirstOrDefault();
            return child != null ? Inflate(resources, child, theme) : new ColorDrawable(Color.Transparent);
        }

        private static string Attr(XElement element, string name) => (string)element.Attribute(Android + name);

        private static Color Colour(Resources resources, string text, Resources.Theme theme)
        {
            if (text == null)
            {
                return Color.Transparent;
            }

            var id = text.StartsWith("@", StringComparison.Ordinal) ? resources.ReferenceId(text) : 0;
            if (id != 0)
            {
                try
                {
                    return resources.GetColorStateList(id, theme).DefaultColor;
                }
                catch (Resources.NotFoundException)
                {
                    return Color.Transparent;
                }
            }

            return Color.TryParse(resources.Resolve(text, theme), out var color) ? color : Color.Transparent;
        }

        private static int Dimension(Resources resources, XElement element, string name, string fallback)
        {
            var text = resources.Resolve(Attr(element, name) ?? (fallback == null ? null : Attr(element, fallback)), null);
            // The pixel value is truncated, while Android's pixel-size lookup rounds it and keeps
            // any nonzero size at least one pixel.
            return TypedValue.TryParseDimension(text, out var value, out var unit) ? (int)TypedValue.ApplyDimension(unit, value, resources.DisplayMetrics) : 0;
        }

        private sealed class SizedDrawable : Drawable
        {
            private readonly int _width;
            private readonly int _height;

            public SizedDrawable(int width, int height)
            {
                _width = width;
                _height = height;
            }

            public override int IntrinsicWidth => _width > 0 ? _width : -1;

            public override int IntrinsicHeight => _height > 0 ? _height : -1;
        }
    }
}
