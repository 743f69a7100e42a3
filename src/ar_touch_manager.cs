using UnityEngine;

/// <summary>
/// Added by ARRoot beside the AR helpers; nothing calls it.
/// </summary>
public class ar_touch_manager : MonoBehaviour
{
}
