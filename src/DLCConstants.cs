/// <summary>
/// Holds one public static identifier string shared across the program.
/// </summary>
public static class DLCConstants
{
    public static string DLC_BRIMSTONE = "com.telnetor.tilttolive2.brimstonepinballDLC";
}
