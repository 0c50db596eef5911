// Stand-in for the NGUI add-on HUDText: Add shows nothing (no renderer here).
using UnityEngine;

public class HUDText : MonoBehaviour
{
    public void Add(object obj, Color color, float stayDuration)
    {
    }
}
