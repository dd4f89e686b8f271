/*
 * Lists order time-in-force kinds; none has an explicit value, so each is numbered by its
 * position.
 */
namespace Common.Domain.Trade
{
	public enum OrderTimeInForce
	{
		GTD,
		GTC,
		IOC,
		FOK,
	    MOO,
	    GTT
	}
}
