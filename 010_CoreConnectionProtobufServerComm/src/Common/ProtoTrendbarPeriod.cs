/*
 * Names the lengths a trend bar can cover, from one minute to one month.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Period of one price bar.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoTrendbarPeriod
	{
		[global::ProtoBuf.ProtoEnum(Name=@"M1")]
		M1 = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"M2")]
		M2 = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"M3")]
		M3 = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"M4")]
		M4 = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"M5")]
		M5 = 5,
		/// <summary>
		/// The wire values run from 1 to 14 without gaps, so M10 is 6, not 10: the number is a
		/// position in the list, not a length in minutes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"M10")]
		M10 = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"M15")]
		M15 = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"M30")]
		M30 = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"H1")]
		H1 = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"H4")]
		H4 = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"H12")]
		H12 = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"D1")]
		D1 = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"W1")]
		W1 = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"MN1")]
		MN1 = 14
	}
}
