/// <summary>
/// Which way an ObjectCustom acts.
/// </summary>
public enum Direction
{
}
