using System.Xml.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.Views.Animations
{
    public static class AnimationUtils
    {
        /// <summary>Reads Resources/anim/NAME.xml: the longest duration, start offset and repeat count of its elements.</summary>
        public static Animation LoadAnimation(Context context, int id)
        {
            var name = ResourceTable.GetName(id, "anim");
            var path = name == null ? null : System.IO.Path.Combine(ResourceTable.ResourcesDirectory ?? string.Empty, "anim", name + ".xml");
            if (path == null || !File.Exists(path))
                throw new Android.Content.Res.Resources.NotFoundException($"Animation resource {(name ?? id.ToString())} not found (looked for {path ?? "an anim/ resource with id " + id}).");
            XNamespace android = AttributeNames.Android;
            // No child animations are added, unlike Android, whose set holds one animation for
            // each child element.
            var animation = new AnimationSet(true);
            foreach (var element in XDocument.Load(path).Root.DescendantsAndSelf())
            {
                if (long.TryParse((string)element.Attribute(android + "duration"), out var duration))
                    animation.Duration = Math.Max(animation.Duration, duration);
                if (long.TryParse((string)element.Attribute(android + "startOffset"), out var offset))
                    animation.StartOffset = Math.Max(animation.StartOffset, offset);
                var repeat = (string)element.Attribute(android + "repeatCount");
                if (repeat == "infinite" || repeat == "-1")
                    animation.RepeatCount = Animation.Infinite;
                else if (int.TryParse(repeat, out var count) && animation.RepeatCount != Animation.Infinite)
                    animation.RepeatCount = Math.Max(animation.RepeatCount, count);
            }
            return animation;
        }
    }
}
