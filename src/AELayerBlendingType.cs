/// <summary>
/// Two layer blending choices, backed by int: NORMAL is 0, ADD is 1.
/// </summary>
public enum AELayerBlendingType : int
{
	NORMAL,
	ADD
}
