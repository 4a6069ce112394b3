// A small working replacement for the Capture And Save store asset, which can't be had here: own code,
// written from the game's calls. It saves the screen as a PNG in an album folder inside
// Application.persistentDataPath; the engine stand-in has no renderer, so the picture is blank.
using System;
using System.IO;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
    public void CaptureAndSaveToAlbum()
    {
        Texture2D screen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        string path = Path.Combine(Application.persistentDataPath, "Album", "Screenshot_" + DateTime.Now.ToFileTime() + ".png");
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, screen.EncodeToPNG());
        }
        catch (Exception e)
        {
            CaptureAndSaveEventListener.onError?.Invoke(e.Message);
            return;
        }
        CaptureAndSaveEventListener.onSuccess?.Invoke(path);
    }
}
