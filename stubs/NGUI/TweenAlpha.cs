// Stand-in for the NGUI UI kit's TweenAlpha: while enabled moves the alpha of the UIPanel (else the widget)
// on its object from `from` to `to` over duration, then disables itself and sends callWhenFinished to
// eventReceiver. Enabling it again starts it over.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float elapsed;

    void OnEnable()
    {
        elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? elapsed / duration : 1f;
        SetAlpha(t >= 1f ? to : from + (to - from) * t);
        if (t < 1f)
        {
            return;
        }
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished);
        }
    }

    void SetAlpha(float a)
    {
        UIPanel panel = GetComponent<UIPanel>();
        UIWidget widget = GetComponent<UIWidget>();
        if (panel != null)
        {
            panel.alpha = a;
        }
        else if (widget != null)
        {
            widget.alpha = a;
        }
    }
}
