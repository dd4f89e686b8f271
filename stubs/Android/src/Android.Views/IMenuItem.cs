using Android.Graphics.Drawables;
using Android.Runtime;
using Java.Lang;

namespace Android.Views
{
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        int GroupId { get; }

        int Order { get; }

        ICharSequence TitleFormatted { get; }

        Drawable Icon { get; }

        bool IsVisible { get; }

        bool IsEnabled { get; }

        bool IsChecked { get; }

        bool IsCheckable { get; }

        IMenuItem SetTitle(ICharSequence title);

        IMenuItem SetTitle(string title);

        IMenuItem SetTitle(int title);

        IMenuItem SetIcon(Drawable icon);

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetVisible(bool visible);

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetChecked(bool @checked);

        IMenuItem SetCheckable(bool checkable);

        IMenuItem SetShowAsActionFlags(ShowAsAction actionEnum);

        void SetShowAsAction(ShowAsAction actionEnum);
    }
}
