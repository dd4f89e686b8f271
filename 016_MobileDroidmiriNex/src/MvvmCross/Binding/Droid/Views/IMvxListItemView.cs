/*
 * List item view that consumes a data context and exposes its template id and a settable content
 * view.
 */
using MvvmCross.Platform.Core;

using Android.Runtime;

namespace MvvmCross.Binding.Droid.Views
{
    public interface IMvxListItemView 
        : IMvxDataConsumer
    {
        int TemplateId { get; }

        Android.Views.View Content { get; set; }
    }
}
