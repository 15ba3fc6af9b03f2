// Stand-in for the platform's share sheet (not rebuilt): it logs that sharing was asked for.
using UnityEngine;

public class IntegerMoreGames
{
    public static void Share() => Debug.Log("share asked for");
}
