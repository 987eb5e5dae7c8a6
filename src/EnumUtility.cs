using UnityEngine;

public static class EnumUtility
{
    /// <summary>
    /// One of T's values, each as likely as the others.
    /// </summary>
    public static T GetRandom<T>()
    {
        var values = (T[])System.Enum.GetValues(typeof(T));
        return values[Random.Range(0, values.Length)];
    }
}
