using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   MonoBehaviour implementation of CloudRecoAbstractBehaviour
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
