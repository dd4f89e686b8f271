/*
 * Builds a filled speech-bubble background sized to a chat message container. The outline is a
 * rectangle with a triangular tail that reaches the container's top-left corner. For trader
 * messages the outline is mirrored horizontally, so the tail sits at the top-right. The outline is
 * then wrapped in a ShapeDrawable painted with one colour resource.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using Android.Widget;
using Mobile.Domain.Chat;
using Mobile.Droid.miriNex.Services;
using cTrader;
using Mobile.Droid.miriNex.Extensions;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public static class ChatMessageBackgroundCreator
    {
        public static Drawable CreateContainerBackground(View chatMessageContainerView, ChatMessageSender messageSender)
        {
            // These sizes are zero before layout, which is why TraderChatMessageView calls this
            // from a layout-change handler.
            int containerWidth = chatMessageContainerView.Width;
            int containerHeight = chatMessageContainerView.Height;

            float bubbleTriangleSizePx = CalculateBubbleTriangleSizePx(chatMessageContainerView);

            Path path = CreateBubbleBackgroundPath(containerWidth, containerHeight, bubbleTriangleSizePx);

            if (messageSender == ChatMessageSender.Trader)
            {
                MirrorBackgroundPath(path, containerWidth);
            }

            return CreateDrawableFromPath(path, containerWidth, containerHeight);
        }

        private static float CalculateBubbleTriangleSizePx(View containerView)
        {
            float tipLength = containerView.Resources.GetDimension(Resource.Dimension.chat_bubble_triangle_size);
            // Decrease the size of background by the size of the sharp edges in the corners
            float bubbleMarginPx = 8 * containerView.Resources.DisplayMetrics.Density;
            return tipLength - bubbleMarginPx;
        }

        private static ShapeDrawable CreateDrawableFromPath(Path path, int containerWidth, int containerHeight)
        {
            // The path's standard size is set to the container size, so the shape draws at 1:1
            // scale when its bounds match the container.
            ShapeDrawable groupMessageRightBackground = new ShapeDrawable(new PathShape(path, containerWidth, containerHeight));
            groupMessageRightBackground.Paint.SetStyle(Paint.Style.Fill);
            groupMessageRightBackground.Paint.Color = ColorExtensions.ColorFromResourceId(Resource.Color.ctrader_light_green);
            return groupMessageRightBackground;
        }

        private static void MirrorBackgroundPath(Path path, int pathWidth)
        {
            Matrix mirrorMatrix = new Matrix();
            // Scaling x by -1 around w/2 maps x to w - x. With w = 200, the tip at (0,0) moves to
            // (200,0) and a body edge at x = 8 moves to x = 192.
            mirrorMatrix.SetScale(-1, 1, 0.5f * pathWidth, 0);
            path.Transform(mirrorMatrix);
        }

        private static Path CreateBubbleBackgroundPath(int containerWidth, int containerHeight, float bubbleTriangleSizePx)
        {
            Path path = new Path();
            path.MoveTo(0, 0);
            path.LineTo(containerWidth, 0);
            path.LineTo(containerWidth, containerHeight);
            // The path runs from the bottom edge in to x = t, up the body's left side to (t,t),
            // then diagonally back to the tip at (0,0). This leaves a triangle between the body
            // and the top-left corner.
            path.LineTo(bubbleTriangleSizePx, containerHeight);
            path.LineTo(bubbleTriangleSizePx, bubbleTriangleSizePx);
            path.LineTo(0, 0);
            return path;
        }
    }
}
