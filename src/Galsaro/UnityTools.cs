using UnityEngine;

namespace Galsaro
{
    public static class UnityTools
    {
        /// <summary>
        /// A copy of the prefab under parent, keeping its local transform and Unity's "(Clone)" name.
        /// </summary>
        public static GameObject AddChild(this GameObject parent, GameObject prefab)
        {
            return Object.Instantiate(prefab, parent.transform);
        }

        /// <summary>
        /// Destroys every child of parent (at the end of the frame, as Destroy does).
        /// </summary>
        public static void RemoveChild(GameObject parent)
        {
            foreach (Transform child in parent.transform)
            {
                Object.Destroy(child.gameObject);
            }
        }
    }
}
