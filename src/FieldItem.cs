/*
 * Marker components: FieldItem carries a useInPlay flag, and MagnetItem holds no data.
 */
using UnityEngine;

public class FieldItem : MonoBehaviour
{
    public bool useInPlay;
}
public class MagnetItem : MonoBehaviour
{ }
