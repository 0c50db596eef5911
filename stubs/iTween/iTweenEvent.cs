// Stand-in for iTween's iTweenEvent: its tween is set in the editor and none is set here, so Play does nothing.
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
    public void Play()
    {
    }
}
