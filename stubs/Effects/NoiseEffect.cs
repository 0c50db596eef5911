// Stand-in for the noise image effect: a plain behaviour (no renderer here).
using UnityEngine;

public class NoiseEffect : MonoBehaviour
{
}
