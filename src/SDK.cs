/*
 * Gives the rest of the program static access to native functions built into the player. Each
 * public method checks Application.platform and, unless running in the Unity Editor on macOS,
 * calls its matching extern, passing any string argument through unchanged. The externs have no
 * access modifier, so they are private and can be reached only through these wrappers. No method
 * returns a value, and the class keeps no state.
 */
using System.Runtime.InteropServices;
using UnityEngine;


public class SDK
{
    /// <summary>
    /// DllImport("__Internal") looks the symbol up in code linked statically into the player, not
    /// in a separate library. Each declared name must match the native function exactly; a mismatch
    /// still compiles but fails when the call is made.
    /// </summary>
    [DllImport("__Internal")]
    static extern void _shiping(); //视频

    [DllImport("__Internal")]
    static extern void _zhaopian(); //照片

    [DllImport("__Internal")]
    static extern void _DanMu(); //弹幕

    [DllImport("__Internal")]
    static extern void _xiangce(); //相册

    [DllImport("__Internal")]
    static extern void _yinyue(); //音乐

    [DllImport("__Internal")]
    static extern void _fanhui(); //返回

    /// <summary>
    /// The string is marshalled as a null-terminated C string, and null arrives as a null pointer.
    /// That buffer is released when the call returns, so native code must copy any text it keeps.
    /// </summary>
    [DllImport("__Internal")]
    static extern void _shaixuan(string _type); //筛选

    [DllImport("__Internal")]
    static extern void _liebiao(); //列表

    [DllImport("__Internal")]
    static extern void _OpenDanMu(); //打开弹幕

    [DllImport("__Internal")]
    static extern void _CloseDanMu(); //关闭弹幕

    /// <summary>
    /// The four _FaSong externs each take one string and differ only in the native symbol they
    /// reach.
    /// </summary>
    [DllImport("__Internal")]
    static extern void _FaSongId(string str); //发送ID

    [DllImport("__Internal")]
    static extern void _FaSongImage(string str); //发送照片

    [DllImport("__Internal")]
    static extern void _FaSongText(string str); //发送文字

    [DllImport("__Internal")]
    static extern void _FaSongType(string str); //发送类型


    [DllImport("__Internal")]
    static extern void _OpenXiangxi(); //打开详细

    [DllImport("__Internal")]
    static extern void _PeopleLieBiao(); //头像列表

    [DllImport("__Internal")]
    static extern void _LoadOver(); //读取完毕

    [DllImport("__Internal")]
    static extern void _ReadOne(); //读取第一个

    /// <summary>
    /// The total crosses into native code as a string, not an int, so a count of 12 must be passed
    /// as "12".
    /// </summary>
    [DllImport("__Internal")]
    static extern void _AllCount(string str); //读取总数

    [DllImport("__Internal")]
    static extern void _PeoplePassd(string _id); //点击了某个人

    [DllImport("__Internal")]
    static extern void _UserImageOn(string _uimage); //当前人头像上传

    [DllImport("__Internal")]
    static extern void _moodIDUp(string _mid); //帖子id上传

    [DllImport("__Internal")]
    static extern void _BiaoQianBack(); //标签回调

    [DllImport("__Internal")]
    static extern void _PeopleBack(); //人回调

    [DllImport("__Internal")]
    static extern void _XiaoShiZhenDong(); //更新时间发生了
    [DllImport("__Internal")]
    static extern void _OnePeoplePassd(); //触发一个人
    [DllImport("__Internal")]
    static extern void _OneBiaoQinPassd(); //触发一个标签

    [DllImport("__Internal")]
    static extern void _peopleDown(); //初始化界面person

    [DllImport("__Internal")]
    static extern void _UserName(string _name); //打开标签替换名字

    [DllImport("__Internal")]
    static extern void _LongUpIos(string _long);






    //------------------原生部分------------------------

    public static void BuildShiPing() //视频
    {
        // Application.platform equals OSXEditor only inside the Unity Editor on macOS, where the
        // statically linked native code is absent, so there the call is skipped. Every wrapper
        // below repeats this same check.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _shiping();
        }
    }
    public static void BuildZhaoPian() //照片
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _zhaopian();
        }
    }
    public static void BuildDanMu() //弹幕
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _DanMu();
        }
    }
    public static void BuildXiangCe() //相册
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _xiangce();
        }
    }
    public static void BuildYinYue() //音乐
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _yinyue();
        }
    }
    public static void ReturnPsaad() //返回
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _fanhui();
        }
    }
    /// <summary>
    /// _type is forwarded as given; no check for null or empty text happens on this side.
    /// </summary>
    public static void ShaiXuanPassd(string _type) //筛选
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _shaixuan(_type);
        }
    }
    public static void LieBiaoPassd() //列表
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _liebiao();
        }
    }
    public static void DanMuOpen() //打开弹幕
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _OpenDanMu();
        }
    }
    public static void DanMuClose() //关闭弹幕
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _CloseDanMu();
        }
    }
    /// <summary>
    /// SendID, SendImage, SendText and SendType share no state on this side, so the order of their
    /// calls is kept only by the callers and the native code.
    /// </summary>
    public static void SendID(string str) //发送ID
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _FaSongId(str);
        }
    }
    public static void SendImage(string str) //发送照片
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _FaSongImage(str);
        }
    }
    public static void SendText(string str) //发送文字
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _FaSongText(str);
        }
    }
    public static void SendType(string str) //发送类型
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _FaSongType(str);
        }
    }


    public static void XiangXiOpen() //打开详细列表
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _OpenXiangxi();
        }
    }
    public static void TouXiangliebiao() //获取头像列表
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _PeopleLieBiao();
        }
    }
    public static void DuQuWanBi() //读取完毕
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _LoadOver();
        }
    }
    public static void OneLoad() //读取第一个
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _ReadOne();
        }
    }
    public static void BiaoQianShuLiang(string str) //读取总数
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _AllCount(str);
        }
    }
    /// <summary>
    /// The wrapper and extern names differ only by case and a leading underscore; the _id value
    /// goes through untouched.
    /// </summary>
    public static void PeoplePassd(string _id) //触发了某个人
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _PeoplePassd(_id);
        }
    }
    public static void UserImageOn(string _usering) //当前用户头像上传
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _UserImageOn(_usering);
        }
    }
    public static void MoodIdUp(string _moodId) //帖子ID上传
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _moodIDUp(_moodId);
        }
    }
    /// <summary>
    /// BiaoQianReturn and PeopeleReturn reach different symbols, _BiaoQianBack and _PeopleBack.
    /// Swapping their bodies would send calls to the wrong native handler.
    /// </summary>
    public static void BiaoQianReturn() //标签回调
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _BiaoQianBack();
        }
    }
    public static void PeopeleReturn() //人回调
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _PeopleBack();
        }
    }
    /// <summary>
    /// The wrapper name does not match its extern, _XiaoShiZhenDong, so look up that name when
    /// tracing the native side.
    /// </summary>
    public static void ZhenDongZhenDong() //更新时间发生了
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _XiaoShiZhenDong();
        }
    }
    public static void OnePeople() //触发一个人
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _OnePeoplePassd();
        }
    }
    public static void OneBiaoQin() //触发一个标签
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _OneBiaoQinPassd();
        }
    }
    public static void PeopleDown() //初始化界面person
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _peopleDown();
        }
    }
    public static void UserName(string _name) //打开标签替换名字
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _UserName(_name);
        }
    }

    /// <summary>
    /// _long is forwarded as text, and like the other wrappers this call is skipped only in the
    /// macOS editor.
    /// </summary>
    public static void LongUpIos(string _long)
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _LongUpIos(_long);
        }
    }
    

}
