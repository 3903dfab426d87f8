/// <summary>
/// The daily bonus kept from the last daily check, so the home button can open the panel later:
/// the parsed event and the day count reached.
/// </summary>
public class LoginBonusInfo
{
    public EventDailyBonusParsedData EventData { get; set; }
    public int DayIndex { get; set; }
}
