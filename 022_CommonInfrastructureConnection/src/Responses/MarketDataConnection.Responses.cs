/*
 * Ping request marker and response type for the market data connection. The response stores the
 * measured ping time.
 */
using System;
using Common.Connection.Connection.Requests;
using Common.Connection.Connection.Responses;

namespace Common.Infrastructure.Connection.Responses
{
	public class MarketPingRequest : IPingRequest
	{
	}

	public class MarketPingResponse : PingResponse
	{
		public MarketPingResponse(TimeSpan pingTime) : base(pingTime)
		{
		}
	}
}
