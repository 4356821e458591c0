/// <summary>
/// Scene names, as Application.LoadLevel takes them and Application.loadedLevelName gives them
/// back. The flight screen prefixes goal keys with the loaded scene name, which matches the
/// "<scene>Goals" group the title screen reads them under. Title is the first scene.
/// </summary>
public class Scenes
{
	public const string Title = "Title";
	public const string CityIsland = "CityIsland";
	public const string SkullIsland = "SkullIsland";
	public const string AuroraIsland = "AuroraIsland";
}
