/*
 * Persistable root state with a single flag that records whether the data was already sent.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Analytic.Monitors
{
	public class FirebaseUTMDataAlreadySentMemento: IRootMemento
	{
		public bool IsAlreadySent { get; set; }
	}
}
