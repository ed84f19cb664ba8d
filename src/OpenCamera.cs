/*
 * Asks for webcam permission at start. If granted, it streams the first camera device, requested
 * at 768x1366 and 2 fps, onto this object's material. StopCamera and StartCamera pause and resume
 * the stream.
 */
using UnityEngine;
using System.Collections;

public class OpenCamera : MonoBehaviour {

	public string deviceName;
	private WebCamTexture tex;
	
	IEnumerator Start () {
		
		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
		
		if (Application.HasUserAuthorization(UserAuthorization.WebCam)) {
			WebCamDevice[] devices = WebCamTexture.devices;
			deviceName = devices[0].name;

			
			tex = new WebCamTexture(deviceName,768,1366,2);
			
			//将摄像机获取的图像贴到一个物体上
			GetComponent<Renderer>().material.mainTexture = tex;
			
			tex.Play();
		}

		
		
	}
	
	//停止摄像机
	public void StopCamera()
	{
		tex.Stop();
	}
	
	//开启摄像机
	public void StartCamera()
	{
		tex.Play();
	}
}
