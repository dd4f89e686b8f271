/*
 * Creates a subscription from a subscribe request and an unsubscribe request, and returns it as an
 * IDisposable handle.
 */
using System;

namespace Mobile.Domain.Copy.Followers.Account
{
	public interface ICopyOnDemandEventSubscriptionFactory
	{
		IDisposable Create<TSubscribeRequest, TUnsubscribeRequest>(TSubscribeRequest subscribeRequest, TUnsubscribeRequest unsubscribeRequest);
	}
}
