// Stand-in for the online-parameter server (none can be had here): it answers from OnlineParams.txt, a frame after
// it is asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class OnlineParams : TJCfg.Api
{
    public override void Request() { StartCoroutine(Answer()); }

    IEnumerator Answer()
    {
        yield return null;
        var parameters = new Dictionary<string, string>();
        foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "OnlineParams.txt")))
        {
            var pair = line.Split('=');
            if (pair.Length == 2) parameters[pair[0].Trim()] = pair[1].Trim();
        }
        Arrive(parameters);
    }
}
