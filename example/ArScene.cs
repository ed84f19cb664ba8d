/*
 * Builds the scene in code on an emptied engine. Make creates each object and sets its parent
 * before its local position and scale. Components are then added, and the public fields of
 * BuidXin, BuildZhouBian and AllSystem are pointed at objects made earlier. Post and Avatar build
 * small subtrees, each with a Picture child that holds a Renderer. BuidXin and BuildZhouBian share
 * the same c objects, HuanYuan and Progress, so what one script does to them the other sees. One
 * frame runs at the end, so the scripts' Start and first Update have run when Load returns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The host's part of the scene: the objects, components and public field wiring that the scene
/// file holds, built in code on an empty scene, then the first frame.
/// </summary>
public static class ArScene
{
    public static void Load()
    {
        Engine.Reset();
        Make("OverAll").AddComponent<OverAll>();
        GameObject camera = Make("Main Camera");
        camera.AddComponent<GaoSiMoHu>();
        camera.AddComponent<Blur>().enabled = false;
        Make("MuBiao", camera, new Vector3(0, 0, 5));
        GameObject build = Make("BuildButton");
        build.AddComponent<OpenBuild>().m_zd = Make("ZD", build);
        Make("Menu", build).AddComponent<Animator>();
        Make("BingBingBing");
        GameObject progress = Make("Progress");
        progress.AddComponent<Slider>().value = 1;
        GameObject danmu = Make("DanMu", null, new Vector3(0, 20, 60));
        danmu.AddComponent<DMOpen>();
        GameObject huanyuan = Make("HuanYuan");
        // HuanYuan and ZheZhao start inactive, so GameObject.Find, which returns only active
        // objects, does not see them until SetActive(true).
        huanyuan.SetActive(false);
        GameObject zhezhao = Make("ZheZhao");
        zhezhao.SetActive(false);
        GameObject[] c = { Make("c_1"), Make("c_2"), Make("c_3"), Make("c_4") };

        GameObject biaoqian = Make("BiaoQian");
        GameObject people = Make("PeopleAll");
        // Zero scale: Transform.position scales each child's localPosition by the parent's scale.
        // Every avatar under PeopleAll therefore sits at PeopleAll's own position, e.g. local (3,
        // 0, 0) is world (0, 0, 0).
        people.transform.localScale = Vector3.zero;

        BuidXin xin = biaoqian.AddComponent<BuidXin>();
        biaoqian.AddComponent<SheXianSeJi>();
        // Only these ten posts get a Collider, which Physics.Raycast needs. SheXianSeJi also takes
        // a hit only when the hit object's parent is BiaoQian, so each post must stay its direct
        // child.
        for (int i = 0; i < 10; i++) Post("Post" + i, biaoqian).AddComponent<Collider>();
        xin.JianTou = Make("JianTou", null, Vector3.zero, Vector3.zero);
        // Left unparented and given the exact name V2Type checks. When its download ends, ReadPic
        // skips AddRead for "OtherBiaoQian", which would otherwise look for a BuidXin on a null
        // parent. It has no Collider, so the gaze ray passes through it.
        xin.o_people = Post("OtherBiaoQian", null);
        xin.m_huanyuan = huanyuan;
        (xin.c_1, xin.c_2, xin.c_3, xin.c_4) = (c[0], c[1], c[2], c[3]);
        xin.PeopleAll = people;
        xin.m_zhezhao = zhezhao;
        xin.m_Progress = progress;
        xin.m_danmuBuild = danmu;

        BuildZhouBian ring = people.AddComponent<BuildZhouBian>();
        for (int i = 0; i < 10; i++) Avatar("Avatar" + i, people);
        (ring.m_1, ring.m_2, ring.m_3, ring.m_4, ring.m_5) = (10, 9, 8, 7, 6);
        (ring.m_6, ring.m_7, ring.m_8, ring.m_9, ring.m_10) = (5, 4, 3, 2, 1);
        ring.m_jiantou = Make("PeopleJianTou", null, Vector3.zero, Vector3.zero);
        ring.o_people = Avatar("otherpeople", null);
        ring.m_huanyuan = huanyuan;
        (ring.c_1, ring.c_2, ring.c_3, ring.c_4) = (c[0], c[1], c[2], c[3]);
        ring.m_Progress = progress;
        ring.BiaoQian = biaoqian;
        ring.m_ca = Make("ARCamera");
        ring.XR_camera = Make("XRCamera");

        AllSystem all = Make("AllSystem").AddComponent<AllSystem>();
        all.m_sui = Make("Sui");
        all.m_sui.SetActive(false);
        all.m_ca = (GameObject)Resources.Load("Prefabs/LookCamera");
        all.m_Lu = Make("Lu");
        all.m_Lu.AddComponent<MosterChangeRotate>();
        all.m_Lu.SetActive(false);
        (all.B_biao, all.P_ren) = (biaoqian, people);
        all.m_biao = Make("BiaoUI");
        all.m_ren = Make("RenUI");
        all.m_ren.SetActive(false);

        Make("Buttons").AddComponent<ForAndoridMassage>();
        GameObject latiao = Make("LaTiao");
        latiao.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        latiao.AddComponent<ChangeLaTiaoTouMing>();
        GameObject feed = Make("CameraFeed");
        feed.AddComponent<Renderer>();
        feed.AddComponent<OpenCamera>();
        GameObject picture = Make("NetPicture");
        picture.AddComponent<RawImage>();
        picture.AddComponent<ReadNetPicture>();
        Make("Xin", null, Vector3.zero, new Vector3(5, 5, 5)).AddComponent<RotateXin>();
        Engine.RunFrames(1);
    }

    static GameObject Make(string name, GameObject parent = null, Vector3 position = default, Vector3? scale = null)
    {
        GameObject g = new GameObject(name);
        // Parent first: the parent setter keeps the world position, so a localPosition set before
        // it would be converted. Set after, the position is local, e.g. MuBiao's (0, 0, 5) is
        // measured from the camera.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = position;
        g.transform.localScale = scale ?? Vector3.one;
        return g;
    }

    /// <summary>A post: its label facing the camera above its picture.</summary>
    static GameObject Post(string name, GameObject parent)
    {
        GameObject post = Make(name, parent);
        // SheXianSeJi fetches MoveOnOff with GetComponent from whatever post its ray hits and uses
        // it at once, so every post needs one.
        post.AddComponent<MoveOnOff>();
        GameObject label = Make("Label", post, new Vector3(0, 0.7f, 0));
        label.AddComponent<TextMesh>();
        label.AddComponent<LOOKto>();
        post.AddComponent<V2Type>().m_Pic = Picture(post);
        return post;
    }

    /// <summary>An avatar: its name, the woman (W) and man (M) icons and its picture.</summary>
    static GameObject Avatar(string name, GameObject parent)
    {
        GameObject avatar = Make(name, parent);
        RoundPeopleReadInfo info = avatar.AddComponent<RoundPeopleReadInfo>();
        info.m_name = Make("Name", avatar, new Vector3(0, -0.7f, 0));
        info.m_name.AddComponent<TextMesh>();
        info.m_W = Make("W", avatar);
        info.m_M = Make("M", avatar);
        info.m_Pic = Picture(avatar);
        return avatar;
    }

    static GameObject Picture(GameObject parent)
    {
        GameObject picture = Make("Picture", parent);
        picture.AddComponent<Renderer>();
        return picture;
    }
}
