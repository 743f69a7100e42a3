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

        static System.Random ra = new System.Random();

        /// <summary>
        /// Returns 0 to 999, because Next's bound is exclusive. One generator serves every call, so
        /// calls close together do not repeat a number from the same seed.
        /// </summary>
        public int GetRandomNum1000()
        {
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
