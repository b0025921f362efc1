/// <summary>
/// A standing point at a cover: the cover's name, layer and index, and the point's number.
/// </summary>
public struct Blindage
{
    public string name;
    public int layer;
    public int point;
    public int blindage;
}
