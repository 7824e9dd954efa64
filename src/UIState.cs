/// <summary>
/// What the menus chose, kept across screens and scene loads: the level the start button loads, and
/// whether that start clears the level's checkpoint progress.
/// </summary>
public class UIState
{
	static UIState _instance;

	public static UIState Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new UIState();
			}
			return _instance;
		}
	}

	public string LevelToLoad;
	public bool ClearLevelData;
}
