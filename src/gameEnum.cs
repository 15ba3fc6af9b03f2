public class gameEnum
{
    // PlayerPrefs key of the number of unlocked levels.
    public const string LevelsUnlocked = "LevelsUnlocked";
}
