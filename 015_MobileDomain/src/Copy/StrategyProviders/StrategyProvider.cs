/*
 * Mutable model of a strategy provider with a fixed Id. Its name, status and details are replaced
 * only through Update or SetDeletedStatus, and each of those raises Updated. Setting IsFavorite
 * raises IsFavoriteChanged on every set, even when the value stays the same.
 */
using System;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Copy.StrategyProviders;

public class StrategyProvider : IStrategyProvider
{
	private bool _isFavorite;

	public StrategyProvider(long id, string strategyProviderName, StrategyProviderStatus status,
		IStrategyProviderDetails details)
	{
		Id = id;
		Name = strategyProviderName;
		Status = status;
		Details = details;
	}

	public bool IsFavorite
	{
		get => _isFavorite;
		set
		{
			_isFavorite = value;
			IsFavoriteChanged.Raise();
		}
	}

	public long Id { get; }
	public string Name { get; private set; }
	public StrategyProviderStatus Status { get; private set; }
	public IStrategyProviderDetails Details { get; private set; }

	public event Action Updated;
	public event Action IsFavoriteChanged;

	/// <summary>
	/// Copies name, details and status but not Id or IsFavorite, so the favorite mark survives a
	/// refresh.
	/// </summary>
	public void Update(IStrategyProvider strategyProvider)
	{
		Name = strategyProvider.Name;
		Details = strategyProvider.Details;
		Status = strategyProvider.Status;

		Updated.Raise();
	}

	public void SetDeletedStatus()
	{
		// Repeat calls raise no second Updated event.
		if (Status == StrategyProviderStatus.Deleted)
			return;

		Status = StrategyProviderStatus.Deleted;
		Updated.Raise();
	}
}
