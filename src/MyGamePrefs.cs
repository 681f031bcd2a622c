/// <summary>
/// PlayerPrefs keys.
/// </summary>
public class MyGamePrefs {
	public const string ClaimWelcomeBonus = "ClaimWelcomeBonus";
}
