/*
 * Drives one item between its home point and the scene object named MuBiao, acting only while
 * OverAll.AllRun is true. MoveOn sends it to MuBiao. On arrival it hides, stops the parent's
 * SheXianSeJi, closes the build button, blurs the main camera and passes the data stored by
 * SetInfo to the native side through OverAll.jo. MoveOff sends it back home at m_Speed, and after
 * such a trip the parent's SheXianSeJi is restarted on arrival. Each frame ChangeToChange also
 * hides the item when it lies beyond the parent's slider range.
 */
using UnityEngine;
using DG.Tweening;

public class MoveOnOff : MonoBehaviour {

	Vector3 m_yuanshi;
	bool isToMove;
	bool isGenSui;
	float m_Size;
	public void setSize(float _s)
	{
		m_Size=_s;
	}
	public float getSize()
	{
		return m_Size;
	}
	bool isOpen;
	string m_id;
	string m_image;
	string m_contect;
	string m_type;

	int WMan;
	public void SetWMan(int _shuzhi)
	{
		WMan = _shuzhi;
	}
	public int GetWMzhi()
	{
		return WMan;
	}
	int LookTime;
	float m_Long;
	string m_jl;
	public void SetLong(float _long)
	{
		m_Long=_long;
	}

	public string GetId()
	{
		return m_id;
	}
	// Use this for initialization
	void Start () 
	{

	}
	public void SetPosition(Vector3 _p)
	{
		m_yuanshi=_p;
	}
	bool isSmall;
	bool isCanSmall;//置为可小！
	string m_name;
	public void ChangeToNO()
	{
		isCanSmall = true;
	}
	/// <summary>
	/// The limit is the parent BuidXin's GetValu times 1000. With a value of 0.5 the limit is 500,
	/// so m_Long 600 hides the item and 300 shows it at m_Size; exactly 500 changes nothing.
	/// ChangeToNO turns this check off until the next SetInfo.
	/// </summary>
	void ChangeToChange()
	{
		if(this.name=="OtherBiaoQian")
		{
			return;
		}
		if(isCanSmall ==false)
		{
			if(m_Long>this.transform.parent.GetComponent<BuidXin>().GetValu()*1000||isSmall)
			{
				this.transform.localScale=Vector3.zero;
				
			}else if(m_Long<this.transform.parent.GetComponent<BuidXin>().GetValu()*1000)
			{
				this.transform.localScale=new Vector3(m_Size,m_Size,m_Size);
			}
		}	
	}



	string m_UserImage;
	string m_mood;

	public void SetInfo(string _id,string _image,string _contect,string _type,string _userImage,string _mood,string name,string jl)
	{
		m_name=name;
		m_jl=jl;
		isCanSmall=false;
		m_id=_id;
		m_image=_image;
		m_contect=_contect;
		m_type=_type;
		m_UserImage=_userImage;
		m_mood=_mood;
		
	}
	public void setLookTime(int _time)
	{
		LookTime=_time;
	}
	public int getLookTime()
	{
		return LookTime;
	}
	public string WhatType()
	{
		return m_type;
	}
	int m_Speed;

	public void setSpeen(int _speen)
	{
		m_Speed = _speen;
	}
	bool isBig=false;//是否为大
	/// <summary>
	/// m_At stops both movement branches once a trip has ended; MoveOn and MoveOff clear it.
	/// </summary>
	bool m_At=false;//是否是移动
	void Update ()
	{
		if(OverAll.AllRun)
		{
			ChangeToChange();
			if(isToMove==false&&m_At==false)
			{
				this.transform.position=Vector3.MoveTowards(this.transform.position,m_yuanshi,Time.deltaTime*m_Speed);
				// isBig marks an item returning from MuBiao. Only then is its size restored and
				// the parent told when it reaches home.
				if(isBig)
				{
					this.transform.localScale=new Vector3(m_Size,m_Size,m_Size);
					if(this.transform.position==m_yuanshi)
					{
						this.transform.parent.GetComponent<SheXianSeJi>().RestName();
						this.transform.parent.GetComponent<SheXianSeJi>().CanDoMove();
						this.transform.parent.GetComponent<SheXianSeJi>().StartSheXian();
						isBig=false;
						isOpen=false;
						m_At=true;
					}
				}
				
			}
			if(isGenSui)
			{
				if(this.transform.position!=GameObject.Find("MuBiao").transform.position)
				{
					this.transform.position=Vector3.MoveTowards(
					                                            this.transform.position,
					                                            GameObject.Find("MuBiao").transform.position,
					                                            
					                                            Time.deltaTime*m_Speed);
				}
			}
			if(isToMove&&m_At==false)
			{
				isGenSui=true;
				this.transform.position=Vector3.MoveTowards(this.transform.position,
				                                            GameObject.Find("MuBiao").transform.position,Time.deltaTime*m_Speed);
				this.transform.localScale=new Vector3(0.4f,0.4f,0.4f);
				if(isBig==false)
				{
					this.transform.localScale=new Vector3(0.4f,0.4f,0.4f);
					isBig=true;
					
				}
				// isOpen keeps the arrival work to a single run per trip. surround_show is called
				// after the eight field calls.
				if(this.transform.position==GameObject.Find("MuBiao").transform.position&&isOpen==false)
				{
					isSmall=true;
					this.transform.localScale=Vector3.zero;
					this.transform.parent.GetComponent<SheXianSeJi>().StopSheXian();
					GameObject.Find("BuildButton").GetComponent<OpenBuild>().CloseBuildeButton();
					GameObject.Find("Main Camera").GetComponent<GaoSiMoHu>().OpenGS();
					isOpen=true;
					m_At=true;
					OverAll.jo.Call("surround_showview_sendtype",m_type);
					OverAll.jo.Call("surround_showview_sendid",m_id);
					OverAll.jo.Call("moodIdUp",m_mood);
					OverAll.jo.Call("surround_showview_sendimageurl",m_image);
					OverAll.jo.Call("surround_showview_sendUserimageurl",m_UserImage);
					OverAll.jo.Call("surround_showview_sendcontent",m_contect);
					OverAll.jo.Call("surround_showview_userName",m_name);
					OverAll.jo.Call("surround_showview_Long",m_jl);								

					OverAll.jo.Call("surround_show","");
				}
			}
		}
	}
	public void RestBigAndOpen()
	{
		isBig=false;
		isOpen=false;
		m_At=true;
	}
	public void MoveOn()
	{
		isBig=false;
		m_At=false;
		isToMove=true;
	}
	public void MoveOff()
	{
		isSmall=false;
		isGenSui=false;
		m_At=false;
		isToMove=false;
	}

	public bool isMove()
	{
		return isToMove;
	}

}
