/*
 * Saves screenshots through a CaptureAndSave component found in the scene and logs the result
 * reported by CaptureAndSaveEventListener's static events. SaveScreen hands the capture to that
 * component. OnEnable and OnDisable keep the logging handlers subscribed only while this object is
 * active.
 */
using System.Collections;
using UnityEngine;

public class screen : MonoBehaviour
{
	Texture2D screenCap;
	Texture2D border;
	bool shot = false;
	public Texture2D tex;

	CaptureAndSave snapShot;

	void Start()
	{
		// SaveScreen calls the instance found here, so it depends on Start having run.
		snapShot = FindObjectOfType<CaptureAndSave>();
		screenCap = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		border = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		border.Apply();

	}

	#region "Events"
	void OnEnable()
	{
		CaptureAndSaveEventListener.onError += new CaptureAndSaveEventListener.OnError(OnError);
		CaptureAndSaveEventListener.onSuccess += new CaptureAndSaveEventListener.OnSuccess(OnSuccess);
	}
	void OnDisable()
	{
		// Removing a newly built delegate works because delegates compare equal by target and
		// method.
		CaptureAndSaveEventListener.onError -= new CaptureAndSaveEventListener.OnError(OnError);
		CaptureAndSaveEventListener.onSuccess -= new CaptureAndSaveEventListener.OnSuccess(OnSuccess);
	}
	void OnError(string error)
	{
		Debug.Log("Error : " + error);
	}
	void OnSuccess(string msg)
	{
		Debug.Log("Success : " + msg);
	}

	#endregion



    void Update()
    {
       
    }

    public void SaveScreen()
    {
        snapShot.CaptureAndSaveToAlbum();
    }

    IEnumerator Capture()
	{
		// Waiting for the end of the frame lets rendering finish before the screenshot. The
		// current time in file-time ticks keeps each file name distinct.
		yield return new WaitForEndOfFrame();

		string dataction = System.DateTime.Now.ToFileTime().ToString();
		Application.CaptureScreenshot(dataction + "aalola.png");
		print ("Dona");
	}

	void SaveTextureToFile (Texture2D texture ,string fileName ) {
		byte[] bytes = texture.EncodeToPNG ();
		// FileMode.Create overwrites any existing file of that name under Application.dataPath.
		var file = System.IO.File.Open(Application.dataPath + "/" + fileName,
			System.IO.FileMode.Create);
		var binary = new System.IO.BinaryWriter( file );
		binary.Write (bytes);
		file.Close ();
	}



}
