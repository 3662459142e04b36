namespace TJ.DevKit
{
    /// <summary>
    /// What a service reports back to the CallbackInfo of a call.
    /// </summary>
    public enum EventType
    {
        曝光,//广告展示
        没有广告,
        关闭,
        发放奖励,
        结束,//查询完成
    }
}
