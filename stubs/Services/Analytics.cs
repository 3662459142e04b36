// Stand-in for the analytics service (none can be had here): it prints each event with its id.
using UnityEngine;

public class Analytics : TJGsa.Api
{
    public override void Event(TJGsa.Param param) { Debug.Log("analytics: event " + param.id); }
}
