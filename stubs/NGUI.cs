// Stand-in for the NGUI library: the widgets (UILabel, UISprite), TweenAlpha, UICenterOnChild and
// Localization that the scripts use. Nothing is drawn.
using System;
using System.Collections;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
    public Color color = Color.white;
}

/// <summary>Moves its value to a target alpha in unscaled time, so it runs while the game is paused.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float value = 1;
    float from, to, duration, elapsed;

    /// <summary>Adds or reuses the object's TweenAlpha and moves its value from where it is.</summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.from = tween.value;
        tween.to = alpha;
        tween.duration = duration;
        tween.elapsed = 0;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        value = Mathf.Lerp(from, to, elapsed / duration);
        enabled = elapsed < duration;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject;
    public Action onFinished;

    /// <summary>The centring is done, and onFinished called, on the next frame.</summary>
    public void CenterOn(Transform target)
    {
        centeredObject = target.gameObject;
        StartCoroutine(Finish());
    }

    IEnumerator Finish()
    {
        yield return null;
        onFinished?.Invoke();
    }
}

public static class Localization
{
    public static string language;
}
