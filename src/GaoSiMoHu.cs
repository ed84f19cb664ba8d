using UnityEngine;
using UnityStandardAssets.ImageEffects;
/// <summary>
/// Switches the Blur image effect on this object. MoveOnOff turns it on when a post reaches the
/// viewer.
/// </summary>
public class GaoSiMoHu : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OpenGS()
	{
		GetComponent<Blur>().enabled=true;
	}
	public void CloseGS()
	{
		GetComponent<Blur>().enabled=false;
	}
}
