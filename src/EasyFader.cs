/*
 * Draws a full-screen tinted texture whose alpha fades toward clear or toward opaque, and can send
 * a named message to a GameObject when a fade ends. All state is static. The instanceStartFadeOut
 * calls set up a fade that starts fully opaque and also create a GameObject carrying this
 * component, which does the drawing in OnGUI. FadeIn and FadeOut only change the shared direction,
 * speed, color, texture and message. With no component in the scene, nothing is drawn and no
 * message is sent.
 */
using UnityEngine;

public class EasyFader : MonoBehaviour
{
    static Texture2D fadeOutTexture;
    static Color fadeColor = Color.red;
    static float fadeSpeed = 0.3f;
    static int drawDepth = -1;
    public static float alpha = 0.5f;
    /// <summary>
    /// A value of -1 makes alpha fall, so the screen clears; +1 makes it rise, so the screen fills
    /// with the fade color.
    /// </summary>
    static int fadeDir = -1;

    static string Message;
    static GameObject Target;

    public static void instance()
    {       
        new GameObject() { name = "EasyFader" }.AddComponent<EasyFader>();
    }
    public static void instanceStartFadeOut(Color color, float speed, Texture2D texture)
    {
        fadeDir = -1;
        alpha = 1;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = texture;
        // A new GameObject with its own EasyFader is created on every call of this method.
        new GameObject() { name = "TibersFadeInOut" }.AddComponent<EasyFader>();
    }

    public static void instanceStartFadeOut(Color color, float speed, string message, GameObject target)
    {
        fadeDir = -1;
        alpha = 1;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = CreateTexture();
        Target = target;
        Message = message;
        new GameObject() { name = "TibersFadeInOut" }.AddComponent<EasyFader>();
    }

    public static void instanceStartFadeOut(Color color, float speed)
    {
        fadeDir = -1;
        alpha = 1;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = CreateTexture();
        new GameObject() { name = "TibersFadeInOut" }.AddComponent<EasyFader>();
    }
    void OnGUI()
    {
        // Alpha moves by speed per second, so a speed of 0.2 crosses from 0 to 1 in 5 seconds; OnGUI
        // runs for each GUI event, so it moves on repaint only.
        if (Event.current.type == EventType.Repaint)
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);

        // Lower GUI.depth values draw on top, so -1 places the fade over GUI drawn at the default
        // depth of 0.
        GUI.depth = drawDepth;
        // Only the alpha channel is replaced, so the RGB set by the last fade call is kept.
        fadeColor = new Color(fadeColor.r, fadeColor.g, fadeColor.b, alpha);
        GUI.color = fadeColor;

        // With no texture nothing is drawn, but alpha still moves and the message can still be
        // sent.
        if (fadeOutTexture != null)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);

        // The message is sent only when alpha sits at one end, and then both fields are cleared,
        // so it goes out once per fade.
        if (alpha == 1 || alpha == 0)
        {
            if (Message != null && Target != null)
            {
                Target.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
                Message = null;
                Target = null;
            }
        }

    }

    public static void FadeIn(Color color, float speed, Texture2D texture, string message, GameObject target)
    {
        fadeDir = 1;
        // Moving alpha 0.01 off the end it rests at keeps the end check in OnGUI from firing at
        // once. For example, after a fade out alpha is 0, becomes 0.01 here, and the new message
        // waits until alpha climbs to 1.
        alpha += 0.01f;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = texture;
        Target = target;
        Message = message;
    }
    public static void FadeIn(Color color, float speed, Texture2D texture)
    {
        fadeDir = 1;
        alpha += 0.01f;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = texture;
    }
    public static void FadeIn(Color color, float speed, string message, GameObject target)
    {
        alpha += 0.01f;
        fadeDir = 1;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = CreateTexture();
        Target = target;
        Message = message;
    }

    public static void FadeIn(Color color, float speed)
    {
        // Uses the shared white texture, so the tint alone sets the color of the screen.
        FadeIn(color, speed, CreateTexture());
    }


    public static void FadeOut(Color color, float speed, Texture2D texture)
    {
        fadeDir = -1;
        // Moving alpha off 1, to 0.99, keeps the end check from sending a new message before the
        // fade has run.
        alpha -= 0.01f;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = texture;
    }
    public static void FadeOut(Color color, float speed, string message, GameObject target)
    {
        fadeDir = -1;
        alpha -= 0.01f;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = CreateTexture();
        Target = target;
        Message = message;
    }

    public static void FadeOut(Color color, float speed, Texture2D texture, string message, GameObject target)
    {
        fadeDir = -1;
        alpha -= 0.01f;
        fadeSpeed = speed;
        fadeColor = color;
        fadeOutTexture = texture;
        Target = target;
        Message = message;
    }

    public static void FadeOut(Color color, float speed)
    {
        FadeOut(color, speed, CreateTexture());
    }




    static Texture2D whiteTexture;
    static Texture2D CreateTexture()
    {
        // Made once and shared by every fade.
        if (whiteTexture != null)
            return whiteTexture;
        // A 1x1 white texture stretched over the screen and tinted through GUI.color gives a flat
        // fill in the fade color.
        Texture2D m = whiteTexture = new Texture2D(1, 1);
        m.SetPixel(0, 0, Color.white);
        m.SetPixel(1, 0, Color.white);
        m.SetPixel(0, 1, Color.white);
        m.SetPixel(1, 1, Color.white);
        m.Apply();
        return m;
    }
}
