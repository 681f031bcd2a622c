/// <summary>
/// The menu pages that ForMenuAnimations can animate.
/// </summary>
public enum Pages {
	Menu,
	Settings,
	Store,
	ThemeSelection,
	LevlSelection,
	Upgrades,
	levelComplete,
	levelFail,
	coinStore
}
