/// <summary>
/// Which transform value an ObjectCustom acts on.
/// </summary>
public enum TransformProperty
{
}
