/*
 * Lays out avatars of nearby people in a ring around this object from a JSON list, and switches to
 * a single-person view with an arrow pointing at one person. The public entry points
 * (ReadRoundUrl, BiaoQianChange, BiaoQianHuanYuan, ShaiXuanTouXiang) only store their input and
 * set flags. Update acts on those flags on the next frame, starting coroutines that download with
 * WWW and parse with LitJson. A list read reuses this object's existing children in order, and
 * m_load marks each read so older downloads and delayed placements drop out. Placed avatars are
 * collected in m_tx, which the sex filter walks.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using LitJson;
using System.Collections.Generic;
using UnityEngine.UI;

public class BuildZhouBian : MonoBehaviour {
	//完成读取周边信息
	bool isRead;
	//箭头
	public GameObject m_jiantou;
	//人物
	public GameObject o_people;

	/// <summary>
	/// Shown only in the single-person view: entering that view turns it on and returning turns it
	/// off, the opposite of c_1 to c_4.
	/// </summary>
	public GameObject m_huanyuan;

	/// <summary>
	/// Hidden while one person is viewed and shown again on return, with all four switched
	/// together.
	/// </summary>
	public GameObject c_1;
	public GameObject c_2;
	public GameObject c_3;
	public GameObject c_4;

	public GameObject m_Progress;
	public GameObject BiaoQian;

	int peopleCount;

	//周边头像大小
	public int m_1;
	public int m_2;
	public int m_3;
	public int m_4;
	public int m_5;
	public int m_6;
	public int m_7;
	public int m_8;
	public int m_9;
	public int m_10;

	public GameObject m_ca;
	public GameObject XR_camera;

	string m_url=string.Empty;

	// Use this for initialization
	void Start () {
	
	}

	string m_js;
	/// <summary>
	/// Called from outside with the URL of one person's record; the download starts in Update on
	/// the next frame. LookPeople is set at once, so the arrow starts tracking o_people before the
	/// record arrives.
	/// </summary>
	public void BiaoQianChange(string _url)
	{
		OverAll.LookPeople = true;
		m_js = _url;
		isBiaoQianChange = true;
	}
	bool isBiaoQianChange;
	bool isBiaoQianHuanYuan;
	/// <summary>
	/// Places the single o_people avatar the same way QuadInfo places a list avatar, but without a
	/// delay and without adding it to m_tx.
	/// </summary>
	IEnumerator SetOtherQuad(string _jd,string _jl,string image,string _Wm,string id,string _name)
	{
		// ss is the height: the distance, raised to 30 if under 20, times 0.8.
		float ss=float.Parse(_jl);
		if(ss<20)
		{
			_jl="30";
			ss=30;
		}
		
		// The azimuth in degrees is turned by 180 degrees and converted to radians, then kept as a
		// string and parsed back when positioning. For azimuth 90: (90+180)*pi/180 is about 4.712.
		string m_jd=(((float.Parse(_jd)+180)*3.1415926f)/180).ToString();
		float m_juli=float.Parse(_jl);
		
		
		o_people.GetComponent<RoundPeopleReadInfo>().SetWM (_Wm,_jl,_name);
		o_people.GetComponent<RoundPeopleReadInfo>().SetInfo(image,id);
		o_people.GetComponent<RoundPeopleReadInfo>().ReadTouXiang ();
		ss*=0.8f;
		
		// Scale is chosen by 100-unit distance band: up to 100 uses m_1, over 100 to 200 uses m_2,
		// and so on to m_10 for over 900 to 1000. Beyond 1000 no branch runs, so the zero scale
		// set in JsDuQu is kept and SetSize is not called.
		if(m_juli>=0&&m_juli<=100)
		{
			
			o_people.gameObject.transform.localScale=new Vector3(m_1,m_1,m_1);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_1);
			
		}else if(m_juli>100&&m_juli<=200)
		{
			
			o_people.gameObject.transform.localScale=new Vector3(m_2,m_2,m_2);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_2);
			
		}else if(m_juli>200&&m_juli<=300)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_3,m_3,m_3);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_3);
			
		}else if(m_juli>300&&m_juli<=400)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_4,m_4,m_4);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_4);
			
		}else if(m_juli>400&&m_juli<=500)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_5,m_5,m_5);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_5);
			
		}else if(m_juli>500&&m_juli<=600)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_6,m_6,m_6);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_6);
			
		}else if(m_juli>600&&m_juli<=700)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_7,m_7,m_7);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_7);
			
		}else if(m_juli>700&&m_juli<=800)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_8,m_8,m_8);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_8);
			
		}else if(m_juli>800&&m_juli<=900)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_9,m_9,m_9);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_9);
			
		}else if(m_juli>900&&m_juli<=1000)
		{
			o_people.gameObject.transform.localScale=new Vector3(m_10,m_10,m_10);
			o_people.GetComponent<RoundPeopleReadInfo>().SetSize(m_10);
		}
		// Polar to Cartesian on the horizontal plane, with the distance as radius. Example:
		// azimuth 90 and distance 200 give an angle of 4.712, so x is about 0, y is 160 and z is
		// about -200.
		o_people.gameObject.transform.localPosition=new Vector3(Mathf.Cos(float.Parse(m_jd))*float.Parse(_jl),ss,Mathf.Sin(float.Parse(m_jd))*float.Parse(_jl));
		yield return null;

	}
	public float GetValu()
	{
		return m_Progress.GetComponent<Slider>().value;
	}
	IEnumerator JsDuQu()
	{
		o_people.transform.localScale=Vector3.zero;
		WWW www = new WWW (m_js);
		yield return www;
		// On an error nothing is placed and o_people stays at scale zero. The record's data fields
		// are passed in SetOtherQuad's order: azimuth, distance, image, sex, id, name.
		if (www.error == null && www.isDone)
		{
			JsonData quadInfo = JsonMapper.ToObject (www.text);
			StartCoroutine(SetOtherQuad(
						   quadInfo["data"]["azimuth"].ToString(),
						   quadInfo["data"]["distance"].ToString(),
						   quadInfo["data"]["user_img"].ToString(),
						   quadInfo["data"]["sex"].ToString(),
						   quadInfo["data"]["user_id"].ToString(),
						   quadInfo["data"]["nickname"].ToString()));
		}
		yield return null;
	}

	/// <summary>
	/// Holds the avatars placed by the current list read, in the order their QuadInfo delays ended;
	/// cleared when a new read starts.
	/// </summary>
	List<GameObject> m_tx=new List<GameObject>();
	
	void Update () 
	{
		// Runs the sex filter once per ShaiXuanTouXiang call, over the avatars in m_tx at that
		// moment. Shown avatars get their stored size back and their button opened; hidden ones
		// get scale zero and a closed button.
		if(doShaiXuan)
		{
			doShaiXuan=false;
			// 1 keeps only sex 1, 0 keeps only sex 0, and any other number shows everyone.
			if(m_sex==1)
			{
				for(int i=0;i<m_tx.Count;i++)
				{
					if(m_tx[i].GetComponent<RoundPeopleReadInfo>().GetSex()==1)
					{
						m_tx[i].GetComponent<RoundPeopleReadInfo>().OpenButton();
						m_tx[i].transform.localScale=new Vector3(m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize(),
						                                         m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize(),
						                                         m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize());
					}else
					{
						m_tx[i].GetComponent<RoundPeopleReadInfo>().CloseButton();
						m_tx[i].transform.localScale=Vector3.zero;
					}
				}
			}else if(m_sex==0)
			{
				for(int i=0;i<m_tx.Count;i++)
				{
					if(m_tx[i].GetComponent<RoundPeopleReadInfo>().GetSex()==0)
					{
						m_tx[i].GetComponent<RoundPeopleReadInfo>().OpenButton();
						m_tx[i].transform.localScale=new Vector3(m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize(),
						                                         m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize(),
						                                         m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize());
					}else
					{
						m_tx[i].GetComponent<RoundPeopleReadInfo>().CloseButton();
						m_tx[i].transform.localScale=Vector3.zero;
					}
				}
			}else
			{
				for(int i=0;i<m_tx.Count;i++)
				{
						m_tx[i].GetComponent<RoundPeopleReadInfo>().OpenButton();
						m_tx[i].transform.localScale=new Vector3(m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize(),
						                                         m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize(),
						                                         m_tx[i].GetComponent<RoundPeopleReadInfo>().getSize());
				}
			}
		}
		// Enters the single-person view. The ring itself is scaled to zero, the label is also
		// scaled to zero unless OverAll.isPeople is set, and the record at m_js is fetched.
		if(isBiaoQianChange)
		{
			this.transform.localScale=Vector3.zero;
			m_jiantou.transform.localScale=Vector3.one;
			if(!OverAll.isPeople)
			{
				BiaoQian.transform.localScale=Vector3.zero;
			}
			c_1.SetActive(false);
			c_2.SetActive(false);
			c_3.SetActive(false);
			c_4.SetActive(false);
			m_huanyuan.SetActive(true);
			StartCoroutine(JsDuQu());
			isBiaoQianChange=false;
		}

		if(OverAll.LookPeople)
		{
			m_jiantou.transform.LookAt(o_people.transform);
		}
		// Leaves the single-person view. When OverAll.isPeople is false the label is shown instead
		// of the ring; otherwise the ring is shown and the label hidden.
		if(isBiaoQianHuanYuan)
		{
			m_jiantou.transform.localScale=Vector3.zero;
			if(OverAll.isPeople==false)
			{
				BiaoQian.transform.localScale=Vector3.one;
				this.transform.localScale=Vector3.zero;

			}else
			{
				this.transform.localScale=Vector3.one;
				BiaoQian.transform.localScale=Vector3.zero;
			}
			c_1.SetActive(true);
			c_2.SetActive(true);
			c_3.SetActive(true);
			c_4.SetActive(true);
			m_huanyuan.SetActive(false);
			o_people.transform.localScale=Vector3.zero;
			isBiaoQianHuanYuan=false;
			// PeopleReturn is sent to the native side unless OverAll.isOnePassd was set. That flag
			// is cleared either way, so it holds back only one return.
			if(!OverAll.isOnePassd)
			{
				OverAll.jo.Call("PeopleReturn",string.Empty);
			}
			OverAll.isOnePassd = false;
		}

	
		
		
		// Starts a list read. Bumping m_load invalidates any download or delayed placement from an
		// earlier read. Every child is activated but scaled to zero, so it stays invisible until
		// its entry places it.
		if (isRead)
		{
			isRead=false;
			//清楚之前的人物
			m_tx.Clear();
			m_load++;
			for(int i=0;i<this.transform.childCount;i++)
			{
				this.transform.GetChild(i).gameObject.SetActive(true);
				this.transform.GetChild(i).transform.localScale=Vector3.zero;
			}
			StartCoroutine(BuildAndRead());
				
		}

		
	}

	// Counts list reads, so a read or placement started before the latest one can tell it is stale.
	int m_load;

	/// <summary>
	/// Stores the list URL; the read starts in Update on the next frame. Two calls in one frame
	/// give a single read of the last URL.
	/// </summary>
	public void ReadRoundUrl(string _url)
	{
		m_url=_url;
		isRead=true;

	}

	/// <summary>
	/// Downloads the list and starts one QuadInfo per entry. On an error nothing is placed and the
	/// children stay at scale zero.
	/// </summary>
	IEnumerator BuildAndRead()
	{
		int load=m_load;
		WWW www = new WWW (m_url);
		yield return www;
		// A later read has taken over the children; this answer is dropped.
		if(load!=m_load)
		{
			yield break;
		}
		if (www.error != null)
		{
			
		}else
		{
			if (www.isDone)
			{
				//读取人物数量

				
				
				JsonData jd = JsonMapper.ToObject (www.text);
				peopleCount = jd["data"]["user_list"].Count;

				// Entry i is placed on child i, so the list is laid out on the existing children
				// in order.
				for (int i=0;i<peopleCount;i++)
				{
					StartCoroutine(QuadInfo(i,
					                        jd["data"]["user_list"][i]["azimuth"].ToString(),
					                        jd["data"]["user_list"][i]["distance"].ToString(),
					                        jd["data"]["user_list"][i]["user_id"].ToString(),
					                        jd["data"]["user_list"][i]["user_img"].ToString(),
					                        jd["data"]["user_list"][i]["sex"].ToString(),
							                jd["data"]["user_list"][i]["nickname"].ToString()
						                                   ));
				}
			}
		}
		yield return null;

	}

	/// <summary>
	/// Avatars appear i*0.1 s apart, e.g. the tenth after 1 s. As in SetOtherQuad, distances under
	/// 20 are raised to 30 for both radius and height.
	/// </summary>
	IEnumerator QuadInfo(int i,string _jd,string _jl,string id,string image,string _Wm,string _name)
	{
		float ss=float.Parse(_jl);
		if(ss<20)
		{
			_jl="30";
			ss=30;
		}


		string m_jd=(((float.Parse(_jd)+180)*3.1415926f)/180).ToString();
		float m_juli=float.Parse(_jl);
		int load=m_load;
		yield return new WaitForSeconds(i*0.1f);
		// A read while this avatar waited has reset the children for a new list.
		if(load!=m_load)
		{
			yield break;
		}
		this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetWM (_Wm,_jl,_name);
		this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetInfo(image,id);
		this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().ReadTouXiang ();
		this.transform.GetChild(i).gameObject.transform.parent=this.transform;
		this.transform.GetChild(i).name="TX";
		ss*=0.8f;

		// Uses the same distance bands as SetOtherQuad. Past 1000 the child keeps the zero scale
		// from the read's reset, but it is still positioned and added to m_tx.
		if(m_juli>=0&&m_juli<=100)
		{
			
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_1,m_1,m_1);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_1);
			
		}else if(m_juli>100&&m_juli<=200)
		{
			
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_2,m_2,m_2);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_2);
			
		}else if(m_juli>200&&m_juli<=300)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_3,m_3,m_3);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_3);
			
		}else if(m_juli>300&&m_juli<=400)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_4,m_4,m_4);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_4);
			
		}else if(m_juli>400&&m_juli<=500)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_5,m_5,m_5);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_5);
			
		}else if(m_juli>500&&m_juli<=600)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_6,m_6,m_6);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_6);
			
		}else if(m_juli>600&&m_juli<=700)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_7,m_7,m_7);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_7);
			
		}else if(m_juli>700&&m_juli<=800)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_8,m_8,m_8);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_8);
			
		}else if(m_juli>800&&m_juli<=900)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_9,m_9,m_9);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_9);
			
		}else if(m_juli>900&&m_juli<=1000)
		{
			this.transform.GetChild(i).gameObject.transform.localScale=new Vector3(m_10,m_10,m_10);
			this.transform.GetChild(i).GetComponent<RoundPeopleReadInfo>().SetSize(m_10);
		}
		this.transform.GetChild(i).gameObject.transform.localPosition=new Vector3(Mathf.Cos(float.Parse(m_jd))*float.Parse(_jl),ss,Mathf.Sin(float.Parse(m_jd))*float.Parse(_jl));
		m_tx.Add(this.transform.GetChild(i).gameObject);
		yield return null;

	}
	
	/// <summary>
	/// 关闭摄像机
	/// </summary>
	public void CloseCamera()
	{
		m_ca.SetActive(false);
		XR_camera.SetActive(false);
	
	}
	
	/// <summary>
	/// 打开摄像机
	/// </summary>
	public void OpenCamera()
	{
		m_ca.SetActive(true);
		XR_camera.SetActive(true);
	}
	/// <summary>
	/// Hides the arrow at once; the rest of the return happens in Update on the next frame.
	/// </summary>
	public void BiaoQianHuanYuan()
	{
		m_jiantou.transform.localScale=Vector3.zero;
		isBiaoQianHuanYuan = true;
	}
	bool doShaiXuan=false;
	int m_sex;
	/// <summary>
	/// Parses the filter value and lets Update apply it. A string that is not a number throws here
	/// and leaves the previous filter unchanged.
	/// </summary>
	public void ShaiXuanTouXiang(string _sex)
	{
		m_sex = int.Parse(_sex);
		doShaiXuan = true;
	}
}
