// Stand-in for the ScreenshotManager plug-in: saves a blank placeholder picture of the screen into a gallery album.
using System;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    /// <summary>Writes fileName_time.fileType (a blank PNG of the screen's size) into the album's folder, as Ane.getPhotoDirPath names it.</summary>
    public static void SaveScreenshot(string fileName, string albumName, string fileType)
    {
        string path = Path.Combine(Ane.getPhotoDirPath(albumName), fileName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "." + fileType);
        File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
        Debug.Log("Screenshot saved to " + path);
    }
}
