public class selectedBikeData
{
    // Set when the selection scene is reached from a finished level.
    public static bool cameFromLevelCompeter;
}
