/*
 * Groups compile-time string constants for SDK keys and secrets, the app name, a share path and a
 * channel identifier.
 */
namespace BelviNia.Data
{
	public static class SDKData
	{
		/// <summary>
		/// As const fields, these values are inlined into calling code at compile time, so any edit
		/// needs that code rebuilt.
		/// </summary>
		public const string QqKey = "";

		public const string WeixinKey = "";

		public const string SinaSecret = "";

		public const string WeixinSecret = "";

		public const string SinaKey = "";

		public const string AppName = "派对大作战";

		public const string UMENG_APPKEY = "";

		public const string SharePath = "";

		public const string QqSecret = "";

		public const string ChannelId = "jiuyou";
	}
}
