/*
 * Holds the channel id, copied from SDKData.ChannelId when the component is created.
 */
namespace TJ.DevKit.APP
{
    public class Manager : KBI<Manager>
    {
        public string channel = BelviNia.Data.SDKData.ChannelId;
    }
}
