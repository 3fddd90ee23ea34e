/// <summary>
/// Shared constants, imported by BulletController with `using static Define;`. None are used.
/// </summary>
public static class Define
{
}
