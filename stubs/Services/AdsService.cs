// Stand-in for the ads service: it is initialised when asked; whether an ad is ready is set by the host
// part, none by default.
public static class AdsService
{
    public static bool Initialized;
    public static bool AdReady;

    public static void Initialize() => Initialized = true;
}
