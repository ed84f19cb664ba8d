/*
 * Forwards UI button presses to the native side through OverAll.jo, each after a 0.35 s delay.
 * Every button has a busy flag: its Passd method starts the delayed coroutine only when that flag
 * is clear. Repeated taps within the delay therefore make a single call. The coroutine clears the
 * flag just before calling.
 */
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
	/// One flag per button, true from a press until its delayed call runs.
	/// </summary>
	bool isShaiXuan,isBack,isLieBiao,isDanMu,isZhaoPian,isPaiShe,isLuXiang,isYinYue;
	public void ShaiXuanPassd()
	{
		if(isShaiXuan==false)
		{
			isShaiXuan=true;
			StartCoroutine(ShaiXuanLater());
		}

	}
	IEnumerator ShaiXuanLater()
	{
		yield return new WaitForSeconds(0.35f);
		isShaiXuan=false;
		// The current OverAll.WorldType is read when the delay ends, not when the button was
		// pressed.
		OverAll.jo.Call("OpenShaiXuan",OverAll.WorldType);
		yield return null;
	}

	public void BackPassd()
	{
		if(isBack==false)
		{
			isBack=true;
			StartCoroutine(BackLater());
		}
	}
	IEnumerator BackLater()
	{
		yield return new WaitForSeconds(0.35f);
		isBack=false;
		OverAll.jo.Call("ReturnBack","");
		yield return null;
	}

	public void LieBiaoPassd()
	{
		if(isLieBiao==false)
		{
			isLieBiao=true;
			StartCoroutine(LieBiaoLater());
		}
	}
	IEnumerator LieBiaoLater()
	{
		yield return new WaitForSeconds(0.35f);
		isLieBiao=false;
		// The list button calls LieBiaoChange when OverAll.isPeople is false, and PeopleLieBiao
		// otherwise.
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
		if(isDanMu==false)
		{
			isDanMu=true;
			StartCoroutine(DanMuLater());
		}
	}
	IEnumerator DanMuLater()
	{
		yield return new WaitForSeconds(0.35f);
		isDanMu=false;
		OverAll.jo.Call("DanMuFaBu","");
		yield return null;
	}

	public void ZhaoPianPassd()
	{
		if(isZhaoPian==false)
		{
			isZhaoPian=true;
			StartCoroutine(ZhaoPianLater());
		}
	}
	IEnumerator ZhaoPianLater()
	{
		yield return new WaitForSeconds(0.35f);
		isZhaoPian=false;
		OverAll.jo.Call("ZhaoPianFaBu","");
		yield return null;
	}

	public void PaiShePassd()
	{
		if(isPaiShe==false)
		{
			isPaiShe=true;
			StartCoroutine(PaiSheLater());
		}
	}
	IEnumerator PaiSheLater()
	{
		yield return new WaitForSeconds(0.35f);
		isPaiShe=false;
		OverAll.jo.Call("PaiZhaoFaBu","");
		yield return null; 
	}

	public void LuXiangPassd()
	{
		if(isLuXiang==false)
		{
			isLuXiang=true;
			StartCoroutine(LuXiangLater());
		}
	}
	IEnumerator LuXiangLater()
	{
		yield return new WaitForSeconds(0.35f);
		isLuXiang=false;
		OverAll.jo.Call("LuXiangFaBu","");
		yield return null;
	}


	public void YinYuePassd()
	{
		if(isYinYue==false)
		{
			isYinYue=true;
			StartCoroutine(YinYueLater());
		}
	}
	IEnumerator YinYueLater()
	{
		yield return new WaitForSeconds(0.35f);
		isYinYue=false;
		OverAll.jo.Call("YinYueFaBu","");
		yield return null;
	}
}
