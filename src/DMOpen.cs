using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 弹幕: AddDanMu queues a comment; StartDanMu shows each queued one as a TextMesh child, one line
/// each, that moves across at OverAll.DMSpeed while OverAll.DMisOpen and comes back in at the
/// other side.
/// </summary>
public class DMOpen : MonoBehaviour {

	public float m_kuan=40;//弹幕宽度的一半
	public float m_gao=2;//行距
	Queue<string> m_dui=new Queue<string>();
	List<GameObject> m_dm=new List<GameObject>();

	void Update ()
	{
		if(OverAll.DMisOpen)
		{
			for(int i=0;i<m_dm.Count;i++)
			{
				Vector3 m_p=m_dm[i].transform.localPosition-new Vector3(OverAll.DMSpeed*Time.deltaTime,0,0);
				if(m_p.x<-m_kuan)
				{
					m_p.x=m_kuan;
				}
				m_dm[i].transform.localPosition=m_p;
			}
		}
	}
	public void AddDanMu(string _text)
	{
		m_dui.Enqueue(_text);
	}
	public void StartDanMu()
	{
		while(m_dui.Count>0)
		{
			GameObject m_d=new GameObject("DM");
			m_d.transform.parent=this.transform;
			m_d.transform.localPosition=new Vector3(m_kuan,-m_dm.Count*m_gao,0);
			m_d.AddComponent<TextMesh>().text=m_dui.Dequeue();
			m_dm.Add(m_d);
		}
	}
	public void CloseDM()
	{
		for(int i=0;i<m_dm.Count;i++)
		{
			m_dm[i].SetActive(false);
		}
	}
	public void ClearDM()
	{
		for(int i=0;i<m_dm.Count;i++)
		{
			Destroy(m_dm[i]);
		}
		m_dm.Clear();
		m_dui.Clear();
	}
}
