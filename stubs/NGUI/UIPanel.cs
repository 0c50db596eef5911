// Stand-in for the NGUI UI kit's UIPanel: keeps its alpha within 0..1; no renderer here.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float mAlpha = 1f;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }
}
