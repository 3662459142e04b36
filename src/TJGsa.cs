//统计
public static class TJGsa
{
    public class Param
    {
        public string id;
    }

    public class Api : TJ.DevKit.KBI<Api>//统计接口
    {
        // No service: the event goes nowhere.
        public virtual void Event(Param param) { }
    }

    public static void Event(Param param)
    {
        Api.instance.Event(param);
    }
}
