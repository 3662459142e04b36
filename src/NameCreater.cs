/*
 * Makes player names from the Names resource and checks names against the SensitiveWords resource,
 * one entry per non-empty line. Init has to run before GetName, GetPlayerName or
 * CheckInSensitiveList, because they read the static arrays it fills, and one Init serves every
 * caller.
 */
using System.Collections.Generic;
using UnityEngine;

public class NameCreater : MonoBehaviour
{
    private static string[] names;
    private static string[] sensitiveWords;

    public void Init()
    {
        names = Lines("Names");
        sensitiveWords = Lines("SensitiveWords");
    }

    private static string[] Lines(string file)
    {
        // Splitting on both '\n' and '\r' while dropping empties handles files with either kind of
        // line end.
        return Resources.Load<TextAsset>(file).text.Split(new[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// count different random names of at most maxLength characters (0: any length).
    /// </summary>
    public static List<string> GetName(int count, int maxLength)
    {
        var left = new List<string>();
        foreach (var name in names)
        {
            if (maxLength == 0 || name.Length <= maxLength) left.Add(name);
        }
        var picked = new List<string>();
        // The loop stops when the names run out, so it can return fewer than count; for example,
        // asking for 3 names when only 2 fit maxLength gives 2.
        while (picked.Count < count && left.Count > 0)
        {
            int index = Random.Range(0, left.Count);
            picked.Add(left[index]);
            left.RemoveAt(index);
        }
        return picked;
    }

    // The stored name; a random one is stored the first time.
    public static string GetPlayerName()
    {
        if (!PlayerPrefs.HasKey("PlayerName"))
        {
            // This throws when Names has no lines, because GetName then returns an empty list.
            SetPlayerName(GetName(1, 0)[0]);
        }
        return PlayerPrefs.GetString("PlayerName");
    }

    public static void SetPlayerName(string name)
    {
        PlayerPrefs.SetString("PlayerName", name);
    }

    public static bool CheckInSensitiveList(string name)
    {
        foreach (var word in sensitiveWords)
        {
            // A word found anywhere inside the name counts, not only a whole-name match.
            if (name.Contains(word)) return true;
        }
        return false;
    }
}
