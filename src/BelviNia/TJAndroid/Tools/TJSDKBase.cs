namespace BelviNia.TJAndroid.Tools
{
    /// <summary>
    /// The bridge to the SDK's Android side.
    /// </summary>
    public class TJSDKBase
    {
        public static readonly TJSDKBase Instance = new TJSDKBase();
    }
}
