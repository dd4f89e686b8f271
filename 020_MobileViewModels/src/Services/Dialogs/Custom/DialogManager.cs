/*
 * Keeps track of registered dialogs, grouped by their runtime type. This lets callers dismiss
 * earlier dialogs of the same type, or all dialogs at once.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Dialogs.Custom
{
    public class DialogManager : IDialogManager
    {
        private readonly Dictionary<Type, List<IDialog>> _dialogRegistrations = new Dictionary<Type, List<IDialog>>();

        public T Register<T>(T dialog, bool dismissExisting) where T : IDialog
        {
            // The group is chosen by dialog.GetType(), not by T. A dialog registered through a
            // base type still joins its concrete type's group.
            if (!_dialogRegistrations.TryGetValue(dialog.GetType(), out List<IDialog> dialogList))
            {
                dialogList = new List<IDialog>();
                _dialogRegistrations.Add(dialog.GetType(), dialogList);
            }

            // Only dialogs of the same concrete type are dismissed. Other groups stay open.
            if (dismissExisting)
			{
				foreach (var visibleDialog in dialogList)
				{
					visibleDialog.Dismiss();
				}
				dialogList.Clear();
			}
			
            dialogList.Add(dialog);

            return dialog;
        }

        public void DismissAll()
        {
            foreach (var type in _dialogRegistrations.Keys)
            {
                foreach (var visibleDialog in _dialogRegistrations[type])
                {
                    visibleDialog.Dismiss();
                }

                // Only the list is cleared, not the dictionary, so looping over Keys is not
                // disturbed. Empty lists stay in place for later use.
                _dialogRegistrations[type].Clear();
            }
        }
    }
}
