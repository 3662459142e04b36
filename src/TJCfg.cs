/*
 * Reads online parameters as strings from the TJCfg.Api component, whose Start requests them; the
 * base Request answers at once with an empty set, and a subclass can answer later through Arrive.
 * WaitForData runs an action at once when data is present and otherwise queues it for Arrive.
 * Missing or unparsable values read as false and 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

//在线参数
public static class TJCfg
{
    public class Api : TJ.DevKit.KBI<Api>//在线参数接口
    {
        // null until the parameters arrive.
        public Dictionary<string, string> data;
        private Action waiting;

        void Start()
        {
            Request();
        }

        // No service: no parameters, at once.
        public virtual void Request()
        {
            Arrive(new Dictionary<string, string>());
        }

        protected void Arrive(Dictionary<string, string> parameters)
        {
            data = parameters;
            // The queue is cleared before it runs, so a later Arrive does not run the same actions
            // again.
            var actions = waiting;
            waiting = null;
            if (actions != null) actions();
        }

        public void WaitForData(Action action)
        {
            if (data != null) action();
            else waiting += action;
        }
    }

    public static void WaitForData(Action action)
    {
        Api.instance.WaitForData(action);
    }

    public static bool adOpen
    {
        get
        {
            bool open;
            return bool.TryParse(Get("adOpen"), out open) && open;
        }
    }

    // The share of the ad type's shows, 0 when the parameters don't give one.
    public static float GetAdsRatio(string type)
    {
        float ratio;
        // Parsing uses the invariant culture, so "0.5" gives 0.5 under any locale.
        return float.TryParse(Get(type), NumberStyles.Float, CultureInfo.InvariantCulture, out ratio) ? ratio : 0;
    }

    private static string Get(string key)
    {
        string value = null;
        var data = Api.instance.data;
        if (data != null) data.TryGetValue(key, out value);
        return value;
    }
}
