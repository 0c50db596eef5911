// Stand-in for the grayscale image effect: a plain behaviour (no renderer here).
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
