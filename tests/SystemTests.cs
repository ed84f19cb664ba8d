/*
 * Covers AllSystem: switching between the post and people views, characters spawned by
 * G_AnimeType, adding and deleting the look camera, showing Sui and Lu, the toolbar buttons'
 * delayed single calls, and every SDK method reaching the native side. Tests drive the scene with
 * Run and "wait", then read objects, OverAll flags and the collected app calls.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class SystemTests : SceneTest
{
    [Fact]
    public void ChangeNeiBu_after_ChangeType_biaoqian_keeps_the_people_view()
    {
        // ChangeNeiBu after ChangeType biaoqian shows PeopleAll and RenUI, hides BiaoUI and the
        // cloud, sets isPeople and WorldType, and sends only PeopleDown(); a second ChangeType
        // biaoqian switches back.
        Run("AllSystem.ChangeType biaoqian", "wait 1", "AllSystem.ChangeNeiBu", "wait 1");
        Assert.Equal(Vector3.one, Find("PeopleAll").transform.localScale);
        Assert.True(Find("RenUI").activeSelf && !Find("BiaoUI").activeSelf);
        Assert.Equal(Vector3.zero, Find("BiaoQian").transform.localScale);
        Assert.True(OverAll.isPeople);
        Assert.Equal("people", OverAll.WorldType);
        Assert.Equal("PeopleDown()", Calls.Single());
        Run("AllSystem.ChangeType biaoqian", "wait 0.1");
        Assert.Equal(Vector3.one, Find("BiaoQian").transform.localScale);
        Assert.True(Find("BiaoUI").activeSelf);
        Assert.False(Find("RenUI").activeSelf);
    }

    [Fact]
    public void Characters_spawn_by_anime_type_five_seconds_after_start_and_OpenAnime()
    {
        LoadPosts();
        // Worked number: the load started 1.5 + 3.6 = 5.1 seconds ago, just past the five seconds,
        // and G_AnimeType 2 spawns HZToBig under AllSystem.
        Run("wait 3.6");
        Transform monkey = Find("HZToBig").transform;
        Assert.Equal(Find("AllSystem").transform, monkey.parent);
        Near(new Vector3(0, -1.02f, 8.38f), monkey.localPosition);
        OverAll.G_AnimeType = 3;
        // With type 3, CaiShen is still absent 4.9 seconds after OpenAnime and present by 5.1,
        // with OpenModle set.
        Run("AllSystem.OpenAnime", "wait 4.9");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "CaiShen");
        Run("wait 0.2");
        Near(new Vector3(0, -1.137f, 8.38f), Find("CaiShen").transform.localPosition);
        Assert.True(OverAll.OpenModle);
    }

    [Fact]
    public void AllSystem_adds_and_deletes_the_look_camera_and_shows_its_objects()
    {
        Run("AllSystem.AddCamera", "wait 0.1");
        Assert.Single(Engine.Objects, o => o.name == "LookCamera");
        Run("AllSystem.DeleteCamera", "wait 0.1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "LookCamera");
        // Deleting with no look camera leaves the next one in place.
        Run("AllSystem.DeleteCamera", "wait 0.1", "AllSystem.AddCamera", "wait 0.1");
        Assert.Single(Engine.Objects, o => o.name == "LookCamera");
        Run("AllSystem.OpenSui");
        Assert.True(Find("Sui").activeSelf);
        // Closing then opening in one step leaves Sui active.
        Run("AllSystem.CloseSui", "AllSystem.OpenSui");
        Assert.True(Find("Sui").activeSelf);
        Run("AllSystem.CloseSui");
        Assert.False(Find("Sui").activeSelf);
        Run("AllSystem.OpenLu", "wait 0.1");
        // At 0.1 seconds Lu faces mostly toward positive z; 1.5 seconds later it faces straight
        // down.
        Near(new Vector3(0, 1, 1.3f), Find("Lu").transform.localPosition);
        Assert.True(Find("Lu").transform.forward.z > 0.5f);
        Run("wait 1.5");
        Near(new Vector3(0, -1, 0), Find("Lu").transform.forward);
    }

    [Fact]
    public void Toolbar_buttons_call_the_app_once_per_press_within_035_seconds()
    {
        string[] buttons = { "ShaiXuanPassd", "BackPassd", "LieBiaoPassd", "DanMuPassd", "ZhaoPianPassd", "PaiShePassd", "LuXiangPassd", "YinYuePassd" };
        // Each button is pressed twice in the same instant, yet yields one call, sent between 0.3
        // and 0.4 seconds later.
        foreach (string b in buttons) Run("Buttons." + b, "Buttons." + b);
        Run("wait 0.3");
        Assert.Empty(Calls);
        Run("wait 0.1");
        Assert.Equal(new[] { "OpenShaiXuan(biaoqian)", "ReturnBack()", "LieBiaoChange()", "DanMuFaBu()", "ZhaoPianFaBu()",
            "PaiZhaoFaBu()", "LuXiangFaBu()", "YinYueFaBu()" }, Calls);
        Run("AllSystem.ChangeNeiBu", "wait 0.1", "Buttons.LieBiaoPassd", "Buttons.ShaiXuanPassd", "wait 0.4");
        // In the people view, LieBiao sends PeopleLieBiao() and ShaiXuan passes "people"; Skip(8)
        // passes over the first round's calls.
        Assert.Equal(new[] { "PeopleDown()", "PeopleLieBiao()", "OpenShaiXuan(people)" }, Calls.Skip(8));
    }

    /// <summary>
    /// Returns a pointer to the string last passed to the native side, read back with
    /// Marshal.PtrToStringUTF8.
    /// </summary>
    [DllImport("__Internal")]
    static extern IntPtr native_last();

    [Fact]
    public void Every_SDK_call_reaches_the_native_app_with_its_string()
    {
        Run("SDK.SendText hi");
        Assert.Equal("_FaSongText(hi)", Marshal.PtrToStringUTF8(native_last()));
        // Invokes every public static SDK method by reflection, passing "s" to those with a
        // parameter; 30 distinct strings means no two methods reach the same native call.
        var reached = typeof(SDK).GetMethods(BindingFlags.Public | BindingFlags.Static).Select(m =>
        {
            m.Invoke(null, m.GetParameters().Length == 0 ? null : new object[] { "s" });
            return (one: m.GetParameters().Length == 1, call: Marshal.PtrToStringUTF8(native_last()));
        }).ToList();
        Assert.Equal(30, reached.Select(r => r.call).Distinct().Count());
        Assert.All(reached, r => Assert.EndsWith(r.one ? "(s)" : "()", r.call));
        Assert.Contains((false, "_ReadOne()"), reached);
        Assert.Contains((true, "_AllCount(s)"), reached);
    }
}
