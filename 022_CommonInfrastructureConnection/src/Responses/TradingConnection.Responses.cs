/*
 * Ping request marker and response type for the trading connection. Its response also just carries
 * the measured ping time.
 */
using System;
using Common.Connection.Connection.Requests;
using Common.Connection.Connection.Responses;

namespace Common.Infrastructure.Connection.Responses
{
	public class TradingPingRequest : IPingRequest
	{
	}

	public class TradingPingResponse : PingResponse
	{
		public TradingPingResponse(TimeSpan pingTime) : base(pingTime)
		{
		}
	}
}
