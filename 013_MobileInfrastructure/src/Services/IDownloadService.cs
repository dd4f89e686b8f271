using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Services
{
	/// <summary>
	///     Абстрактный сервис для скачивания данных по url.
	/// </summary>
	public interface IDownloadService
	{
		/// <exception cref="System.OperationCanceledException">The response timeout.</exception>
		/// <exception cref="System.Net.WebException">For any communication problem</exception>
		[ItemCanBeNull]
		Task<byte[]> DownloadAsByteArrayAsync([NotNull] string uri, [NotNull] IPublicCancellationToken cancellationToken);

		/// <exception cref="System.OperationCanceledException">The response timeout.</exception>
		/// <exception cref="System.Net.WebException">For any communication problem</exception>
		[ItemCanBeNull]
		Task<string> DownloadAsStringAsync([NotNull] string uri, [NotNull] IPublicCancellationToken cancellationToken);
	}
}
