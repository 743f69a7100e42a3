/*
 * Has empty Start and Update methods and does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.UI;
using Galsaro;
using LitJson;
using DG.Tweening;

public class DownloadAssetsViewContr : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {
        
    }
}
