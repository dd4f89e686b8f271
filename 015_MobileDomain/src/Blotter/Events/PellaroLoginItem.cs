using System;

namespace Mobile.Domain.Blotter.Events
{
	/// <summary>
	/// Login feed entry. It stores the login's application, device, city, IP address and
	/// coordinates exactly as given, without checking them.
	/// </summary>
	public class PellaroLoginItem : BlotterItemBase, IPellaroLoginItem
	{
		/// <summary>
		/// This static field hides the inherited type name inside the class, so the base call below
		/// passes PellaroLogin.
		/// </summary>
		public static readonly BlotterItemType BlotterItemType = BlotterItemType.PellaroLogin;

		public PellaroLoginItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType,
			string application, string device, string city, string ipAddress, double latitude, double longitude)
			: base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
		{
			Application = application;
			Device = device;
			City = city;
			IpAddress = ipAddress;
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
		public string Application { get; }
		public string Device { get; }
		public string City { get; }
		public string IpAddress { get; }
	}
}
