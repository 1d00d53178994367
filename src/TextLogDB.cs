/// <summary>
/// Shared found flags, empty at start; Save stores them, Load restores them.
/// </summary>
public static class TextLogDB {
    public static bool[] LogFound = new bool[0];
}
