public class Loading
{
    // The scene that the Loading scene goes on to.
    public static string levelName;
}
