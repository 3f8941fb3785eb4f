// Plain stand-in for the Android immersive-mode plugin: it records the registration.
public static class ImmersiveMode
{
    public static bool Registered;

    public static void RegisterCurrentActivity() => Registered = true;
}
