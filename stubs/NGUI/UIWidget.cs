// Stand-in for the NGUI UI kit's UIWidget: keeps alpha and depth; no renderer here.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
    public int depth;
}
