// Stand-in for the NGUI UI kit's UISlider: keeps its value; a new value is sent as functionName to eventReceiver.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName = "";
    float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue)
            {
                return;
            }
            mValue = v;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, v);
            }
        }
    }
}
