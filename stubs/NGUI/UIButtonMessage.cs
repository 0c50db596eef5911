// Stand-in for the NGUI UI kit's UIButtonMessage: on a click sends functionName to target (its own object when none).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (!string.IsNullOrEmpty(functionName))
        {
            (target != null ? target : gameObject).SendMessage(functionName);
        }
    }
}
