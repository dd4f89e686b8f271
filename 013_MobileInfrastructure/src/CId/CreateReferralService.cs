/*
 * Sends a referral-creation request built from the trader data held in the IB parameters storage.
 * The storage is cleared only after the server reports success, so after a failure the data stays
 * pending and HasPendingData remains true for a later attempt.
 */
using System.Threading.Tasks;
using Common.Domain.CId;
using Common.Domain.Promises.Requests;
using Common.Infrastructure.Connection.Connections.CId;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Mobile.Infrastructure.Partner;

namespace Mobile.Infrastructure.CId
{
	/// <summary>
	/// PerDependency, so every resolve gets a new instance over the same
	/// storage.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(ICreateReferralService))]
	// ReSharper disable once UnusedType.Global
	public class CreateReferralService : ICreateReferralService
	{
		/// <summary>
		/// This fixed environment name is sent with every referral request.
		/// </summary>
		public const string IBEnvironmentName = "live";

		private readonly IIBParametersStorage _ibParametersStorage;

		public CreateReferralService(IIBParametersStorage ibParametersStorage)
		{
			_ibParametersStorage = ibParametersStorage;
		}

		/// <summary>
		/// True while referral trader data is stored. It turns false only after a successful send
		/// clears the storage.
		/// </summary>
		public bool HasPendingData => _ibParametersStorage.ReferralTraderData != null;

		/// <summary>
		/// Precondition: ReferralTraderData must be non-null (check HasPendingData first), or
		/// reading PlantId throws. A server failure does not fault the returned task; it completes
		/// with false, and with true on success.
		/// </summary>
		public Task SendRequest(ICIdConnection connection)
		{
			var taskCompletionSource = new TaskCompletionSource<bool>();

			var request = new ProtoCIDCreateReferralReq
			{
				IbEnvironmentName = IBEnvironmentName,
				PlantId = _ibParametersStorage.ReferralTraderData.PlantId,
				TraderId = _ibParametersStorage.ReferralTraderData.TraderId
			};

			connection.SendRequest(request).OnComplete(args =>
			{
				if (args.Succeed)
				{
					taskCompletionSource.SetResult(true);

					// Clearing only on the success branch keeps the referral data available for a
					// retry when the request fails.
					_ibParametersStorage.Clear();
				}
				else
				{
					taskCompletionSource.SetResult(false);
				}
			});

			return taskCompletionSource.Task;
		}
	}
}
