/// <summary>
/// Formats seconds as m:ss, dropping fractions and clamping negatives to zero; 125.7 gives 2:05.
/// </summary>
public static class U
{
    public static string FormatSeconds(float seconds)
    {
        int s = seconds > 0 ? (int)seconds : 0;
        return (s / 60) + ":" + (s % 60).ToString("00");
    }
}
