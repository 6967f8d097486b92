/// <summary>
/// Two wrap modes, backed by int: Once is 0, Loop is 1.
/// </summary>
public enum AEWrapMode : int
{
	Once,
	Loop
}
