using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// MonoBehaviour implementation of DeviceTrackerAbstractBehaviour
    /// </summary>
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
    {

    }
}
