/// <summary>
/// Two settings modes, backed by int: Simple is 0, Advanced is 1.
/// </summary>
public enum AESettingsMode : int
{
    Simple,
    Advanced
}
