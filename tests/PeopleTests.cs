/*
 * Checks the people view: avatars loaded from users.json onto the children of PeopleAll, their
 * size bands, the sex and range filters, focusing one person and returning, and the two AR
 * cameras. Each test drives the scene with Run command lines, lets simulated time pass with "wait"
 * so requests and placements finish, then asserts on transforms, active flags and the app calls
 * collected in Calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PeopleTests : SceneTest
{
    /// <summary>
    /// Looks the child up by position on each call, so avatar i is the i-th child even after the
    /// load renames it.
    /// </summary>
    static Transform Avatar(int i) => Find("PeopleAll").transform.GetChild(i);

    [Fact]
    public void ReadRoundUrl_places_avatar_i_on_child_i_with_name_and_sex_icon()
    {
        Run("PeopleAll.ReadRoundUrl " + Url("users.json"), "wait 1");
        Assert.Equal("TX", Avatar(0).name);
        Near(new Vector3(-50, 40, 0), Avatar(0).localPosition);
        Assert.Equal("Ling", Avatar(0).GetComponentInChildren<TextMesh>().text);
        // Child 1 of an avatar is expected active for avatar 0 and inactive for avatar 1.
        Assert.True(Avatar(0).GetChild(1).gameObject.activeSelf);
        Assert.False(Avatar(1).GetChild(1).gameObject.activeSelf);
        // Under 20 both radius and height are raised to 30.
        Near(new Vector3(-15, 24, 25.98f), Avatar(5).localPosition);
        // Only six avatars are placed, so child 6 keeps a zero scale.
        Assert.Equal(Vector3.zero, Avatar(6).localScale);
    }

    [Fact]
    public void Size_bands_follow_distance_and_the_sex_filter_hides_the_others()
    {
        Run("PeopleAll.ReadRoundUrl " + Url("users.json"), "wait 1");
        // Farther avatars get smaller scale bands (10, 9, 8, 6, 1); avatar 5, raised to radius 30,
        // is back in the band of 10.
        Assert.Equal(new[] { 10f, 9, 8, 6, 1, 10 }, Enumerable.Range(0, 6).Select(i => Avatar(i).localScale.x));
        Run("PeopleAll.ShaiXuanTouXiang 1", "wait 0.1");
        // Filter 1 keeps avatars 1, 3 and 5, filter 0 keeps 0, 2 and 4, and filter 2 restores all;
        // hidden avatars drop to zero scale rather than being deactivated.
        Assert.Equal(new[] { 0f, 9, 0, 6, 0, 10 }, Enumerable.Range(0, 6).Select(i => Avatar(i).localScale.x));
        Run("PeopleAll.ShaiXuanTouXiang 0", "wait 0.1");
        Assert.Equal(new[] { 10f, 0, 8, 0, 1, 0 }, Enumerable.Range(0, 6).Select(i => Avatar(i).localScale.x));
        Run("PeopleAll.ShaiXuanTouXiang 2", "wait 0.1");
        Assert.Equal(new[] { 10f, 9, 8, 6, 1, 10 }, Enumerable.Range(0, 6).Select(i => Avatar(i).localScale.x));
    }

    [Fact]
    public void ChangeXiaoShi_lets_the_range_slider_hide_far_avatars()
    {
        // The slider is set first; avatar 3 keeps its scale of 6 until its own component is told
        // to apply the range.
        Run("PeopleAll.ReadRoundUrl " + Url("users.json"), "wait 1", "Progress.set_value 0.3", "wait 0.1");
        Assert.Equal(6f, Avatar(3).localScale.x);
        // Called on the component directly rather than through Run, then given time to take
        // effect.
        Avatar(3).GetComponent<RoundPeopleReadInfo>().ChangeXiaoShi();
        Run("wait 0.1");
        Assert.Equal(0f, Avatar(3).localScale.x);
        Assert.Equal(10f, Avatar(0).localScale.x);
    }

    [Fact]
    public void Focus_one_person_then_return_and_the_AR_cameras()
    {
        // Focusing hides the cloud and shows one person 250 away at height 200 (0.8 of the
        // radius), scaled to 8.
        Run("PeopleAll.BiaoQianChange " + Url("user.json"), "wait 0.2");
        Assert.Equal(Vector3.zero, Find("BiaoQian").transform.localScale);
        Assert.Equal(Vector3.one, Find("PeopleJianTou").transform.localScale);
        Near(new Vector3(0, 200, -250), Find("otherpeople").transform.localPosition);
        Assert.Equal(8f, Find("otherpeople").transform.localScale.x);
        Run("PeopleAll.BiaoQianHuanYuan", "wait 0.1");
        Assert.Equal(Vector3.one, Find("BiaoQian").transform.localScale);
        Assert.Equal("PeopleReturn()", Calls.Last());
        // With this flag set, the return sends no second PeopleReturn() and clears the flag.
        OverAll.isOnePassd = true;
        Run("PeopleAll.BiaoQianHuanYuan", "wait 0.1");
        Assert.Single(Calls, "PeopleReturn()");
        Assert.False(OverAll.isOnePassd);
        Run("PeopleAll.CloseCamera");
        Assert.False(Find("ARCamera").activeSelf || Find("XRCamera").activeSelf);
        Run("PeopleAll.OpenCamera");
        Assert.True(Find("ARCamera").activeSelf && Find("XRCamera").activeSelf);
    }
}
