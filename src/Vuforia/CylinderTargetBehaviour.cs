using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// MonoBehaviour implementation of CylinderTargetAbstractBehaviour
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
}
