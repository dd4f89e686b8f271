/*
 * Declares protobuf-net message classes for swap and dividend data: a per-symbol entry, a full
 * profile that owns a list of those entries, a light profile with only id, name and description,
 * and futures date settings. Required members are plain auto-properties. Optional scalars keep a
 * nullable backing field so the class can tell an unset value from one set to zero;
 * ShouldSerialize reports that state and Reset clears it. Each class implements IExtensible, which
 * keeps fields with unknown numbers so they are written back out again.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using global::System;
	using global::System.Collections.Generic;
	
	using global::ProtoBuf;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoSwapAndDividendSymbol : global::ProtoBuf.IExtensible
	{
		
		#region Implementation of IExtensible;
		private ProtoBuf.IExtension __pbn__extensionData;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => 
			global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"symbolId")]
		public long SymbolId { get; set; }
		
		/// <summary>
		/// Required, so it is always written. A new instance holds MONDAY until it is set or read
		/// from the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"swapRollover3Days")]
		public Core.Connection.Protobuf.Server.Common.ProtoDayOfWeek SwapRollover3Days { get; set; } = Core.Connection.Protobuf.Server.Common.ProtoDayOfWeek.MONDAY;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"swapLong")]
		public double SwapLong { get; set; }
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"swapShort")]
		public double SwapShort { get; set; }
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"swapCalculationType")]
		public Core.Connection.Protobuf.Server.Common.ProtoSwapCalculationType SwapCalculationType { get; set; }
		
		/// <summary>
		/// Null means the field is absent. In that case the getter returns 0,
		/// ShouldSerializeDividendsLong returns false so protobuf-net omits field 6, and
		/// ResetDividendsLong returns the field to this state. Setting 0 explicitly makes the field
		/// present and written. TwosComplement writes the value as a plain varint, so a negative
		/// number takes ten bytes.
		/// </summary>
		private long? __pbn__DividendsLong;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dividendsLong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long DividendsLong
		{
			get => __pbn__DividendsLong ?? default;
			set => __pbn__DividendsLong = value;
		}
		public bool ShouldSerializeDividendsLong() => __pbn__DividendsLong != null;
		public void ResetDividendsLong() => __pbn__DividendsLong = null;
		
		/// <summary>
		/// Same presence pattern as DividendsLong, on field 7.
		/// </summary>
		private long? __pbn__DividendsShort;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dividendsShort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long DividendsShort
		{
			get => __pbn__DividendsShort ?? default;
			set => __pbn__DividendsShort = value;
		}
		public bool ShouldSerializeDividendsShort() => __pbn__DividendsShort != null;
		public void ResetDividendsShort() => __pbn__DividendsShort = null;
	}

	[global::ProtoBuf.ProtoContract()]
	public class ProtoSwapAndDividendProfile : global::ProtoBuf.IExtensible
	{
		
		#region Implementation of IExtensible;
		private ProtoBuf.IExtension __pbn__extensionData;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => 
			global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"swapAndDividendProfileId")]
		public long SwapAndDividendProfileId { get; set; }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name")]
		public string Name { get; set; }
		
		/// <summary>
		/// The getter turns absence into an empty string, so Description never returns null.
		/// Setting "" still counts as present and gets written.
		/// </summary>
		private string __pbn__Description;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Description
		{
			get => __pbn__Description ?? "";
			set => __pbn__Description = value;
		}
		public bool ShouldSerializeDescription() => __pbn__Description != null;
		public void ResetDescription() => __pbn__Description = null;
		
		/// <summary>
		/// Field 5 is declared before field 4; protobuf-net goes by the numbers, not by source
		/// order. The list is get-only and created with the instance, so deserialization appends to
		/// it and callers add entries rather than assign a new list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"symbol")]
		public global::System.Collections.Generic.List<Core.Connection.Protobuf.Server.Common.ProtoSwapAndDividendSymbol> Symbol { get; } = new global::System.Collections.Generic.List<Core.Connection.Protobuf.Server.Common.ProtoSwapAndDividendSymbol>();
		
		/// <summary>
		/// Same presence pattern as the dividend fields, on field 4.
		/// </summary>
		private long? __pbn__UtcLastUpdateTimestamp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"utcLastUpdateTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long UtcLastUpdateTimestamp
		{
			get => __pbn__UtcLastUpdateTimestamp ?? default;
			set => __pbn__UtcLastUpdateTimestamp = value;
		}
		public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
		public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
	}

	/// <summary>
	/// Uses the full profile's id, name and description with the same field numbers, but has no
	/// symbol list or timestamp. A full profile's bytes read as this class keep fields 4 and 5 in
	/// the extension data.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public class ProtoLightSwapAndDividendProfile : global::ProtoBuf.IExtensible
	{
		
		#region Implementation of IExtensible;
		private ProtoBuf.IExtension __pbn__extensionData;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => 
			global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#endregion
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"swapAndDividendProfileId")]
		public long SwapAndDividendProfileId { get; set; }
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name")]
		public string Name { get; set; }
		
		private string __pbn__Description;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Description
		{
			get => __pbn__Description ?? "";
			set => __pbn__Description = value;
		}
		public bool ShouldSerializeDescription() => __pbn__Description != null;
		public void ResetDescription() => __pbn__Description = null;
	}

	[global::ProtoBuf.ProtoContract()]
	public class ProtoFuturesSettings : global::ProtoBuf.IExtensible
	{
		
		#region Implementation of IExtensible;
		private ProtoBuf.IExtension __pbn__extensionData;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => 
			global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#endregion
		/// <summary>
		/// All three futures members are required and have no presence tracking.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"datesTimeZone")]
		public string DatesTimeZone { get; set; }
		
		/// <summary>
		/// Unsigned, so a negative minute value cannot be held.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lastTradeTimestampInMinutes")]
		public uint LastTradeTimestampInMinutes { get; set; }
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"expirationTimestampInMinutes")]
		public uint ExpirationTimestampInMinutes { get; set; }
	}
}
