// Stand-in for the game-services achievements client (not rebuilt): it logs the check.
using UnityEngine;

public class GSConfig
{
    public static void checkAchievments() => Debug.Log("achievements checked");
}
