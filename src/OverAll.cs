/*
 * Holds static flags and settings shared across the program, and on Start fetches the Android
 * current-activity handle into jo. NetLoad downloads an asset bundle and places a copy of its main
 * asset in the scene.
 */
using UnityEngine;
using System.Collections;

public class OverAll : MonoBehaviour
{
    public static bool CanChangeType = true;
    public static bool isPeople = false;
    public static bool LookPeople = false;
    public static bool isOnePassd = false;
    public static bool isOneButtonPrassd = false;
    public static bool isAllOver = false;

    public static bool AllRun = true;
    public static bool DMisOpen = true;
    public static string WorldType = "biaoqian";
    public static float DMSpeed = 10;

    public static AndroidJavaClass jc;
    public static AndroidJavaObject jo;

    public static bool OpenModle = false; //设置试卷是不是打开

    public static bool IsDmJiaZai; //判断弹幕是否加载完毕
    public static int G_AnimeType; //判断当前的动画类型   1列表  2竖屏  3横屏

    void Start()
    {
        // jo stays null until this Start runs, so any code that calls OverAll.jo.Call depends on
        // an OverAll instance having started first.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    void Update()
    {

    }

    /// <summary>
    /// Run with StartCoroutine: it waits for the download, then 0.1 seconds, then places the main
    /// asset at _pos and _rotate. Unload(false) frees the bundle but keeps the asset it already
    /// loaded.
    /// </summary>
    public static IEnumerator NetLoad(string _path, Vector3 _pos, Quaternion _rotate)
    {
        WWW bundle = new WWW(_path);
        yield return bundle;
        yield return new WaitForSeconds(.1f);
        yield return Instantiate(bundle.assetBundle.mainAsset, _pos, _rotate);
        bundle.assetBundle.Unload(false);
    }
}
