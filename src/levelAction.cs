/// <summary>
/// Holds a delay and one or two action strings; action2 defaults to an empty string when it is
/// omitted.
/// </summary>
public class levelAction
{
    public int delay { get; set; }
    public string action1 { get; set; }
    public string action2 { get; set; }

    public levelAction(int delay, string action1, string action2 = "")
    {
        this.delay = delay;
        this.action1 = action1;
        this.action2 = action2;
    }
}
