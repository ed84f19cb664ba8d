using UnityEngine;

public class OpenBuild : MonoBehaviour {
	bool _isOpen;
	public GameObject m_zd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Always forces the closed state, whatever _isOpen was.
	/// </summary>
	public void CloseBuildeButton()
	{
		m_zd.SetActive(false);
		GetComponentInChildren<Animator>().SetBool("IsOpen",false);
		GetComponentInChildren<Animator>().SetBool("IsClose",true);
		_isOpen=false;
	}
	/// <summary>
	/// Each call toggles the animation between open and closed; m_zd shows while open, as
	/// CloseBuildeButton hides it.
	/// </summary>
	public void OpenBuildButton()
	{
		m_zd.SetActive(_isOpen==false);
		if(_isOpen==false)
		{
			GetComponentInChildren<Animator>().SetBool("IsClose",false);
			GetComponentInChildren<Animator>().SetBool("IsOpen",true);


			_isOpen=true;
		}
		else if(_isOpen)
		{
			GetComponentInChildren<Animator>().SetBool("IsOpen",false);
			GetComponentInChildren<Animator>().SetBool("IsClose",true);

			_isOpen=false;
		}
	}

}
