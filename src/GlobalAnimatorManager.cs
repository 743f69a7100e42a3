using UnityEngine;

/// <summary>
/// Added by ARRoot beside the AR helpers; nothing calls it.
/// </summary>
public class GlobalAnimatorManager : MonoBehaviour
{
}
