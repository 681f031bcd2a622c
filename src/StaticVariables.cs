/// <summary>
/// Game state shared across scenes.
/// </summary>
public class StaticVariables {
	public static int unlockedLevels;
	public static int totalScore;
}
