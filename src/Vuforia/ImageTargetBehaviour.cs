using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// MonoBehaviour implementation of ImageTargetAbstractBehaviour
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
}
