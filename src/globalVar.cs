/// <summary>
/// The day's figures, which the driving scene fills in and the results screens total.
/// </summary>
public class globalVar
{
    public static int passengerCount;
    public static int dollarValue;
    public static int totalCash;
    public static int cashCollected;
    public static int bonusValue;
    public static int totalBonus;
    public static int timebonusCollected;
    public static int timeBonusValue;
    public static int totaltimeBonus;
    public static int dayEarningTotal;
    public static int dayCount;
    public static int totalScore;
}
