// Stand-in for the screen-recording API: available only where the host part says so (no iOS device here).
public static class ScreenRecorder
{
    public static bool Available;
}
