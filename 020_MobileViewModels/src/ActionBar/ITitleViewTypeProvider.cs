/*
 * Reports which title view to show; listeners re-read CurrentType when TypeChanged fires.
 */
using System;

namespace Mobile.ViewModels.ActionBar
{
    public interface ITitleViewTypeProvider
    {
        TitleViewType CurrentType { get; }
        event Action TypeChanged;
    }
}
