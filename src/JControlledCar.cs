public class JControlledCar
{
    // The level being driven; the complete screen sets it to the new day.
    public static int currentlevel;
}
