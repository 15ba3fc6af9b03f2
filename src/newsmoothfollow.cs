public class newsmoothfollow
{
    // Whether the driving camera shows its buttons.
    public static bool showbtns;
}
