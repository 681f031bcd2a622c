/// <summary>
/// PlayerPrefs keys, named by ToString().
/// </summary>
public enum playerprefsStrings {
	totalScore
}
