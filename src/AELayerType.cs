/// <summary>
/// Two layer kinds, backed by int: COMPOSITION is 0, FOOTAGE is 1.
/// </summary>
public enum AELayerType : int
{
	COMPOSITION,
	FOOTAGE
}
