/*
 * Lets the user pick a drawing type and returns it inside a DialogResult.
 */
using System.Threading.Tasks;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface ISelectDrawingTypeDialogService
    {
        Task<DialogResult<DrawingType>> Show();
    }
}
