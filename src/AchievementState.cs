public class AchievementState
{
	// 1 once an achievement is earned.
	public static int[] achievement = new int[37];
}
