/*
 * Shows an image from a URL on this object's RawImage. ReadAndLoad clears the current texture,
 * then starts LoadPic by name, which sets the new texture only if the download ends without an
 * error.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReadNetPicture : MonoBehaviour
{

    void Start() { }
    void Update() { }

    public void ReadAndLoad(string url)
    {
        if (GetComponent<RawImage>().texture != null)
        {
            GetComponent<RawImage>().texture = null;
        }

        StartCoroutine("LoadPic", url);
    }

    IEnumerator LoadPic(string _url)
    {
        WWW www = new WWW(_url);
        yield return www;
        if (www.error == null && www.isDone)
        {
            GetComponent<RawImage>().texture = www.texture;
        }
        yield return null;

    }
}
