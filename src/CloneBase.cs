/// <summary>
/// 可克隆: lets other classes take a shallow copy (same field values) of an object.
/// </summary>
public class CloneBase
{
    public new object MemberwiseClone()
    {
        return base.MemberwiseClone();
    }
}
