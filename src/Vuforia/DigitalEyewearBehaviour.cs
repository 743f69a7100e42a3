/*
 * Provides a lazily found scene instance of the eyewear behaviour: the first read of Instance
 * searches the scene and caches the result for later reads.
 */
using UnityEngine;

namespace Vuforia
{
    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
    {
        private static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;

        /// <summary>
        /// The singleton instance of the DigitalEyewearBehaviour
        /// </summary>
        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // A destroyed Unity object compares equal to null, so the scene is searched again
                // after the cached one is destroyed. A failed search returns null.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour =
                        FindObjectOfType<DigitalEyewearBehaviour>();
                }

                return mDigitalEyewearBehaviour;
            }
        }
    }
}
