using UnityEngine;
using UnityEngine.UI;
using Galsaro;
using UnityEngine.Networking;
using System.Security.Cryptography;
using DG.Tweening;

namespace Galsaro
{
    ////生成 0 - 1000 随机数
    public class MyRandom
    {
        public MyRandom(){}

        /// <summary>
        /// Returns 0 to 999, because Next's bound is exclusive. A new generator is seeded from the
        /// clock on every call.
        /// </summary>
        public int GetRandomNum1000()
        {
            var ra = new System.Random((int)System.DateTime.Now.Ticks);
            return ra.Next(1000);
        }

        /// <summary>
        /// The new cube has no parent, so it sits at the world origin.
        /// </summary>
        public GameObject CreateOne()
        {
            var go = GameObject.CreatePrimitive(PrimitiveType.Cube);
			go.transform.localPosition = Vector3.zero;
			return go;
        }

    }
}
