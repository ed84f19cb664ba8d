using UnityEngine;
using System.Collections;

public class ForAndoridMassage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// One flag per button, so repeated taps within 0.35 s start only one host call.
	/// </summary>
	bool is1,is2,is3,is4,is5,is6,is7,is8;
	public void ShaiXuanPassd()
	{
		if(is1==false)
		{
			is1=true;
			StartCoroutine(s1());
		}

	}
	/// <summary>
	/// The flag is cleared before the host call, so a new tap is accepted as soon as the delay
	/// ends.
	/// </summary>
	IEnumerator s1()
	{
		yield return new WaitForSeconds(0.35f);
		is1=false;
		OverAll.jo.Call("OpenShaiXuan",OverAll.WorldType);
		yield return null;
	}

	public void BackPassd()
	{
		if(is2==false)
		{
			is2=true;
			StartCoroutine(s2());
		}
	}
	IEnumerator s2()
	{
		yield return new WaitForSeconds(0.35f);
		is2=false;
		OverAll.jo.Call("ReturnBack","");
		yield return null;
	}

	public void LieBiaoPassd()
	{
		if(is3==false)
		{
			is3=true;
			StartCoroutine(s3());
		}
	}
	IEnumerator s3()
	{
		yield return new WaitForSeconds(0.35f);
		is3=false;
		// The host method depends on the mode: LieBiaoChange for posts, PeopleLieBiao for people.
		if(!OverAll.isPeople)
		{
			OverAll.jo.Call("LieBiaoChange","");
		}
		else
		{
			OverAll.jo.Call("PeopleLieBiao", "");
		}
		yield return null;
	}

	public void DanMuPassd()
	{
		if(is4==false)
		{
			is4=true;
			StartCoroutine(s4());
		}
	}
	IEnumerator s4()
	{
		yield return new WaitForSeconds(0.35f);
		is4=false;
		OverAll.jo.Call("DanMuFaBu","");
		yield return null;
	}

	public void ZhaoPianPassd()
	{
		if(is5==false)
		{
			is5=true;
			StartCoroutine(s5());
		}
	}
	IEnumerator s5()
	{
		yield return new WaitForSeconds(0.35f);
		is5=false;
		OverAll.jo.Call("ZhaoPianFaBu","");
		yield return null;
	}

	public void PaiShePassd()
	{
		if(is6==false)
		{
			is6=true;
			StartCoroutine(s6());
		}
	}
	IEnumerator s6()
	{
		yield return new WaitForSeconds(0.35f);
		is6=false;
		OverAll.jo.Call("PaiZhaoFaBu","");
		yield return null; 
	}

	public void LuXiangPassd()
	{
		if(is7==false)
		{
			is7=true;
			StartCoroutine(s7());
		}
	}
	IEnumerator s7()
	{
		yield return new WaitForSeconds(0.35f);
		is7=false;
		OverAll.jo.Call("LuXiangFaBu","");
		yield return null;
	}


	public void YinYuePassd()
	{
		if(is8==false)
		{
			is8=true;
			StartCoroutine(s8());
		}
	}
	IEnumerator s8()
	{
		yield return new WaitForSeconds(0.35f);
		is8=false;
		OverAll.jo.Call("YinYueFaBu","");
		yield return null;
	}
}
