// Stand-in for the touch look controller: it keeps the look sensitivity.
public static class FPTouchController
{
    public static float SensitivityX, SensitivityY;

    public static void SetSensitivity(float x, float y)
    {
        SensitivityX = x;
        SensitivityY = y;
    }
}
