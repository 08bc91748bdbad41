/// <summary>
/// The free camera; it follows its target as the chase camera does.
/// </summary>
public class SmoothFollowOld : SmoothFollow
{
}
