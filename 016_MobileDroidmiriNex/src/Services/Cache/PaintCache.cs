/*
 * Provides one shared set of Android Paint objects keyed by PaintKey. Each paint is built once
 * from the key's color, stroke width, anti-alias flag, text size, fill style and optional line
 * type and cap, then reused. The backing cache is resolved from the container lazily on first use,
 * so the singleton can exist before registration is done.
 */
using System;
using Android.Graphics;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.Services.Cache
{
    public class PaintCache
    {
        public static readonly PaintCache Instance = new PaintCache();

        private readonly Lazy<ICacheUIThreadService<PaintKey, Paint>> _cache = new Lazy<ICacheUIThreadService<PaintKey, Paint>>(ResolveCache);

        private PaintCache()
        {
        }

        private static ICacheUIThreadService<PaintKey, Paint> ResolveCache()
        {
            return Resolver.Instance.Resolve<ICacheUIThreadService<PaintKey, Paint>>();
        }

        /// <summary>
        /// Callers get the cached instance itself, so a change made to it would reach every later
        /// caller with the same key.
        /// </summary>
        public Paint GetImmutablePaint(in PaintKey paintKey)
        {
            if (_cache.Value.TryGetValue(paintKey, out var paint))
            {
                return paint;
            }

            var newPaint = CreatePaint(paintKey);
            _cache.Value.Add(paintKey, newPaint);
            return newPaint;
        }

        private static Paint CreatePaint(in PaintKey paintKey)
        {
            var color = paintKey.Color.ToAndroidColor();
            var paint = new Paint
            {
                Color = color, StrokeWidth = paintKey.StrokeWidth, AntiAlias = paintKey.AntiAlias, TextSize = paintKey.TextSize
            };
            paint.SetStyle(paintKey.FillType.ToAndroidPaintStyle());
            // Line type and cap are applied only when set; otherwise Paint's defaults remain.
            if (paintKey.LineType != null)
            {
                paint.SetLineType(paintKey.LineType.Value);
            }

            if (paintKey.Cap != null)
            {
                paint.SetCap(paintKey.Cap.Value);
            }

            return paint;
        }
    }
}
