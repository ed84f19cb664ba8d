using UnityEngine;

/// <summary>
/// After ToDown, turns the object downward m_BuChang degrees a frame about its X axis until it
/// faces straight down.
/// </summary>
public class MosterChangeRotate : MonoBehaviour {

	public float m_BuChang=3;
	float m_jiao;
	bool isDown;

	void Update ()
	{
		if(isDown)
		{
			m_jiao+=m_BuChang;
			if(m_jiao>=90)
			{
				m_jiao=90;
				isDown=false;
			}
			this.transform.localEulerAngles=new Vector3(m_jiao,0,0);
		}
	}
	public void ToDown()
	{
		m_jiao=0;
		isDown=true;
	}
}
