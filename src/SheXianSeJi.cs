using UnityEngine;

/// <summary>
/// 射线射击: the gaze ray from "Main Camera" along its forward. A post of this object that stays
/// under the ray for m_LookTime frames in a row gets MoveOn, and no other post moves until
/// CanDoMove. The frames are counted on the post; the name of the post under the ray is kept.
/// </summary>
public class SheXianSeJi : MonoBehaviour {

	public int m_LookTime=30;
	bool isShe=true;
	bool isCanMove=true;
	string m_name=string.Empty;

	void Update ()
	{
		if(isShe&&isCanMove)
		{
			Transform m_ca=GameObject.Find("Main Camera").transform;
			RaycastHit hit;
			if(Physics.Raycast(m_ca.position,m_ca.forward,out hit)&&hit.transform.parent==this.transform)
			{
				MoveOnOff m_post=hit.transform.GetComponent<MoveOnOff>();
				if(hit.transform.name!=m_name)
				{
					m_name=hit.transform.name;
					m_post.setLookTime(0);
				}
				m_post.setLookTime(m_post.getLookTime()+1);
				if(m_post.getLookTime()>=m_LookTime)
				{
					m_post.setLookTime(0);
					isCanMove=false;
					m_post.MoveOn();
				}
			}
			else
			{
				RestName();
			}
		}
	}
	public void RestName()
	{
		m_name=string.Empty;
	}
	public void CanDoMove()
	{
		isCanMove=true;
	}
	public void StartSheXian()
	{
		isShe=true;
	}
	public void StopSheXian()
	{
		isShe=false;
	}
}
