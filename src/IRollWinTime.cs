/// <summary>
/// How long the win figure takes to roll up to an amount.
/// </summary>
public interface IRollWinTime
{
    float getRollingTimeByWinAmount(double amount);
}
