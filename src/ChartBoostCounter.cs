/// <summary>
/// Holds a single static integer counter, starting at zero, readable anywhere.
/// </summary>
public class ChartBoostCounter {

	public static int cbCounter = 0;
}
