/// <summary>
/// A board's map; IBubbleBoard names the type only.
/// </summary>
public class MapData {
}
