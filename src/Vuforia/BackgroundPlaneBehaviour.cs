/*
 * Concrete MonoBehaviour for the abstract background plane behaviour, adding nothing.
 */
using UnityEngine;

namespace Vuforia
{
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
