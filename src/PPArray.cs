using UnityEngine;

/// <summary>
/// Stores an int array in PlayerPrefs as one string, the values joined by '|'. A key never written
/// reads as an empty array.
/// </summary>
public class PPArray
{
    public static int[] GetIntArray(string key)
    {
        string stored = PlayerPrefs.GetString(key, string.Empty);
        if (stored.Length == 0)
        {
            return new int[0];
        }

        return System.Array.ConvertAll(stored.Split('|'), int.Parse);
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join("|", values));
    }
}
