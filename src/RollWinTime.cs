/// <summary>
/// One second for a win below 100, and one more for each further power of ten, up to four.
/// </summary>
public class RollWinTime : IRollWinTime
{
    public float getRollingTimeByWinAmount(double amount)
    {
        if (amount < 100)
        {
            return 1f;
        }
        if (amount < 1000)
        {
            return 2f;
        }
        return amount < 10000 ? 3f : 4f;
    }
}
