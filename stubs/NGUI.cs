// Stand-in for NGUI, the UI library: the widgets, their alpha, and the alpha tween that the game's
// scripts use. Written from those callers.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIInput : MonoBehaviour { }

/// <summary>
/// Fades the object's widget from one alpha to another, frame by frame; at the end it sends
/// callWhenFinished to eventReceiver.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
    public float from;
    public float to;
    public float duration;
    public GameObject eventReceiver;
    public string callWhenFinished;
    private float elapsed;
    private bool finished;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.AddComponent<TweenAlpha>();
        tween.from = go.GetComponent<UIWidget>().alpha;
        tween.to = alpha;
        tween.duration = duration;
        return tween;
    }

    private void Update()
    {
        if (finished)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float factor = System.Math.Min(1, elapsed / duration);
        GetComponent<UIWidget>().alpha = from + (to - from) * factor;
        if (factor >= 1)
        {
            finished = true;
            eventReceiver.SendMessage(callWhenFinished);
        }
    }
}
