/*
 * Turns the Image opaque on changeToWhite, and back to half-transparent on mouse release or while
 * the pointer's x exceeds 160.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLaTiaoTouMing : MonoBehaviour {

	private bool isWhite;
	// Use this for initialization
	void Start () {
	
	}
	void Update()
	{
		if(Input.GetMouseButtonUp(0)||Input.mousePosition.x>160)
		{
			GetComponent<Image>().color = new Color(1,1,1,0.5f);
			isWhite=false; 
		}
	}
	public void changeToWhite()
	{
		if(isWhite==false)
		{
			GetComponent<Image>().color = new Color(1,1,1,1);
			isWhite=true;
		}
	}
}
