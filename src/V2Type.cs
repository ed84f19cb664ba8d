using UnityEngine;
using System.Collections;

/// <summary>
/// The picture of one post: SetInfo downloads it onto m_Pic, the way RoundPeopleReadInfo.ReadTX
/// downloads an avatar. When the download ends, either way, a post of the cloud counts itself
/// with its parent's BuidXin.AddRead; "OtherBiaoQian", the focused post, is not counted.
/// </summary>
public class V2Type : MonoBehaviour {

	public GameObject m_Pic;
	string m_image;

	public void SetInfo(string _id,string _image,string _userImage,string _contect,string _type,string _dizhi)
	{
		m_image=_image;
		StartCoroutine(ReadPic());
	}
	IEnumerator ReadPic()
	{
		WWW www = new WWW("http://images.example/" + m_image);
		yield return www;
		if (www.error == null && www.isDone)
		{
			m_Pic.GetComponent<Renderer>().material.mainTexture = www.texture;
		}
		if (this.name != "OtherBiaoQian")
		{
			this.transform.parent.GetComponent<BuidXin>().AddRead();
		}
		yield return null;
	}
	public void ClearTexture()
	{
		m_Pic.GetComponent<Renderer>().material.mainTexture = null;
	}
}
