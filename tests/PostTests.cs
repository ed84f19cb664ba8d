/*
 * Covers the post cloud under BiaoQian: loading tags.json into children renamed Xin0 to Xin7,
 * their placement and scale, the key and range filters, empty, failed and overlapping loads, focus
 * and return, scrolling comments under DanMu, pause controls and picking a post by gaze. Most
 * tests start with LoadPosts, which requests tags.json and waits 1.5 seconds so every post is
 * placed. Results are read from transforms, active flags, the OverAll statics and the app calls in
 * Calls.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PostTests : SceneTest
{
    [Fact]
    public void RestUrl_places_post_i_on_child_i_and_closes_the_loading_screen()
    {
        LoadPosts();
        Transform cloud = Find("BiaoQian").transform;
        Assert.Equal("Xin0", cloud.GetChild(0).name);
        Near(new Vector3(-100, 80, 0), cloud.GetChild(0).localPosition);
        // Post 0 sits 100 away at height 80, the same 0.8 ratio the people view uses, with scale
        // 5.6 and a "100m" label.
        Near(new Vector3(5.6f, 5.6f, 5.6f), cloud.GetChild(0).localScale);
        Assert.Equal("100m", cloud.GetChild(0).GetComponentInChildren<TextMesh>().text);
        Assert.Equal("Xin7", cloud.GetChild(7).name);
        // Closing the loading screen is the only app call a load makes; the load also sets
        // G_AnimeType to 2, where the constructor left it at 0.
        Assert.Equal("surround_close_loading()", Calls.Single());
        Assert.True(OverAll.isAllOver);
        Assert.True(OverAll.CanChangeType);
        Assert.Equal(2, OverAll.G_AnimeType);
    }

    [Fact]
    public void Placement_raises_near_posts_to_30_spreads_far_ones_and_starts_bearing_0_on_negative_x()
    {
        LoadPosts();
        // Worked number: a near post raised to radius 30 gets height 0.8 × 30 = 24.
        Near(new Vector3(0, 24, -30), Find("Xin1").transform.localPosition);
        float high = Find("Xin3").transform.localPosition.y;
        // A far post keeps x 0 and z 300, but its height is only bounded, since far posts are
        // spread in height.
        Assert.InRange(high, 6.08f, 174.48f);
        Near(new Vector3(0, high, 300), Find("Xin3").transform.localPosition);
        // The two replacements turn 150 into 10 and 90 into 0 in tag.json; unedited it lands at
        // (0, 120, -150), edited at radius 30 on negative x.
        Run("BiaoQian.BiaoQianChange " + Write(Read("tag.json").Replace("\"150\"", "\"10\"").Replace("\"90\"", "\"0\"")), "wait 0.2");
        // The focused post is raised to 30 as well.
        Near(new Vector3(-30, 24, 0), Find("OtherBiaoQian").transform.localPosition);
    }

    [Fact]
    public void Filter_key_hides_by_gender_and_type()
    {
        LoadPosts();
        // Lists the indices of the active Xin children as one digit string, such as "0247".
        string Shown() => string.Concat(Enumerable.Range(0, 8).Select(i => Find("Xin" + i).activeSelf ? i.ToString() : ""));
        // Unlike the people filter, this one deactivates posts; "0default" keeps 0, 2, 4 and 7,
        // "1video" only 1, and "2default" shows all eight.
        Run("BiaoQian.BiaoQianShuaiXuan 0default", "wait 0.1");
        Assert.Equal("0247", Shown());
        Run("BiaoQian.BiaoQianShuaiXuan 1video", "wait 0.1");
        Assert.Equal("1", Shown());
        Run("BiaoQian.BiaoQianShuaiXuan 2default", "wait 0.1");
        Assert.Equal("01234567", Shown());
    }

    [Fact]
    public void Range_slider_hides_posts_beyond_value_times_1000()
    {
        LoadPosts();
        // Value 0.1 sets a limit of 100, so posts 3 and 7 shrink to zero while post 2 stays at
        // 2.8; value 1 raises the limit to 1000 and post 3 comes back.
        Run("Progress.set_value 0.1", "wait 0.1");
        Assert.Equal(Vector3.zero, Find("Xin3").transform.localScale);
        Assert.Equal(Vector3.zero, Find("Xin7").transform.localScale);
        Near(new Vector3(2.8f, 2.8f, 2.8f), Find("Xin2").transform.localScale);
        Run("Progress.set_value 1", "wait 0.1");
        Assert.NotEqual(Vector3.zero, Find("Xin3").transform.localScale);
    }

    [Fact]
    public void Load_ends_on_an_empty_list_and_retries_after_a_failed_request()
    {
        // An empty tag_list still closes the loading screen and sets both flags.
        Run("BiaoQian.RestUrl " + Write("{\"data\":{\"tag_list\":[]}}"), "wait 0.2");
        Assert.Equal("surround_close_loading()", Calls.Single());
        Assert.True(OverAll.isAllOver && OverAll.CanChangeType);
        // After the failed request CanChangeType stays false and child 0 keeps its unrenamed name
        // Post0 at zero scale; the LoadPosts that follows succeeds.
        Run("BiaoQian.RestUrl " + Url("missing.json"), "wait 0.5");
        Assert.False(OverAll.CanChangeType);
        Assert.Equal(Vector3.zero, Find("Post0").transform.localScale);
        LoadPosts();
        Assert.Equal("Xin0", Find("BiaoQian").transform.GetChild(0).name);
        Assert.True(OverAll.isAllOver && OverAll.CanChangeType);
    }

    [Fact]
    public void A_reload_drops_the_placements_the_previous_load_still_had_pending()
    {
        // The empty load starts 0.3 seconds into the first, and a full second later child 7 is
        // still Post7 at zero scale, so the first load's pending placements never ran.
        Run("BiaoQian.RestUrl " + Url("tags.json"), "wait 0.3", "BiaoQian.RestUrl " + Write("{\"data\":{\"tag_list\":[]}}"), "wait 1");
        Assert.Equal("Post7", Find("BiaoQian").transform.GetChild(7).name);
        Assert.Equal(Vector3.zero, Find("BiaoQian").transform.GetChild(7).localScale);
    }

    [Fact]
    public void Focus_one_post_then_return_tells_the_app_unless_the_one_button_flag_is_set()
    {
        LoadPosts();
        // Focusing hides the cloud and c_1, shows JianTou and HuanYuan, and puts the post 150 away
        // at height 120 with a "150m" label.
        Run("BiaoQian.BiaoQianChange " + Url("tag.json"), "wait 0.2");
        Assert.Equal(Vector3.zero, Find("BiaoQian").transform.localScale);
        Assert.Equal(Vector3.one, Find("JianTou").transform.localScale);
        Assert.True(Find("HuanYuan").activeSelf);
        Assert.False(Find("c_1").activeSelf);
        Near(new Vector3(0, 120, -150), Find("OtherBiaoQian").transform.localPosition);
        Assert.Equal("150m", Find("OtherBiaoQian").GetComponentInChildren<TextMesh>().text);
        Run("BiaoQian.BiaoQianHuanYuan", "wait 0.1");
        Assert.Equal(Vector3.one, Find("BiaoQian").transform.localScale);
        Assert.Equal(Vector3.zero, Find("OtherBiaoQian").transform.localScale);
        Assert.True(Find("c_1").activeSelf);
        Assert.Equal("BiaoQianFanHui()", Calls.Last());
        // With this flag set, the return sends no second BiaoQianFanHui() and clears the flag.
        OverAll.isOneButtonPrassd = true;
        Run("BiaoQian.BiaoQianHuanYuan", "wait 0.1");
        Assert.Single(Calls, "BiaoQianFanHui()");
        Assert.False(OverAll.isOneButtonPrassd);
    }

    [Fact]
    public void Comments_show_after_the_first_post_and_a_second_load_replaces_them()
    {
        LoadPosts();
        // Comments arrive as TextMesh children of DanMu in the file's order.
        Run("BiaoQian.SetDmUrl " + Url("comments.json"), "wait 0.1");
        Transform danmu = Find("DanMu").transform;
        Assert.Equal(new[] { "Beautiful!", "Where is this?", "Nice song" },
            Enumerable.Range(0, danmu.childCount).Select(i => danmu.GetChild(i).GetComponent<TextMesh>().text));
        float x = danmu.GetChild(0).localPosition.x;
        Run("wait 1");
        // The first comment scrolls toward negative x at about 10 units per second.
        Assert.InRange(x - danmu.GetChild(0).localPosition.x, 9.9f, 10.1f);
        // The next batch waits for the next load's first post.
        Run("BiaoQian.SetDmUrl " + Url("comments2.json"), "wait 0.1");
        // The old three comments stay until a new load places its first post; then only "Second
        // batch" remains.
        Assert.Equal(3, danmu.childCount);
        LoadPosts();
        Assert.Equal("Second batch", danmu.GetChild(0).GetComponent<TextMesh>().text);
        Assert.Equal(1, danmu.childCount);
    }

    [Fact]
    public void Pause_holds_placement_and_AllStop_holds_filters_until_resumed()
    {
        // StopGame 0.1 seconds into a load holds placement, so child 7 is still Post7 a second
        // later; PlayGame lets it go on.
        Run("BiaoQian.RestUrl " + Url("tags.json"), "wait 0.1", "BiaoQian.StopGame", "wait 1");
        Assert.Equal("Post7", Find("BiaoQian").transform.GetChild(7).name);
        // Under AllStop the filter is held, so Xin1 stays active until AllRun applies it.
        Run("BiaoQian.PlayGame", "wait 1", "BiaoQian.AllStop", "BiaoQian.BiaoQianShuaiXuan 0default", "wait 0.1");
        Assert.True(Find("Xin1").activeSelf);
        Run("BiaoQian.AllRun", "wait 0.1");
        Assert.False(Find("Xin1").activeSelf);
        Run("BiaoQian.OpenZheZhao");
        Assert.True(Find("ZheZhao").activeSelf);
        Run("BiaoQian.CloseZheZhao");
        Assert.False(Find("ZheZhao").activeSelf);
    }

    [Fact]
    public void Gaze_pick_flies_the_post_to_MuBiao_and_MoveOff_brings_it_back()
    {
        LoadPosts();
        // Five seconds of gaze on Xin2 send its details in this order after the load's single
        // call, fly it to MuBiao, turn the blur on and hide ZD.
        Run("look Xin2", "wait 5");
        Assert.Equal(new[] { "surround_showview_sendtype(music)", "surround_showview_sendid(u12)", "moodIdUp(m2)",
            "surround_showview_sendimageurl(a2.jpg)", "surround_showview_sendUserimageurl(u12.jpg)",
            "surround_showview_sendcontent(My new song)", "surround_showview_userName(Mei)",
            "surround_showview_Long(50)", "surround_show()" }, Calls.Skip(1));
        Near(Find("MuBiao").transform.position, Find("Xin2").transform.position);
        Assert.True(Find("Main Camera").GetComponent<Blur>().enabled);
        Assert.False(Find("ZD").activeSelf);
        Run("wait 1");
        // Another second adds no call while the post is held.
        Assert.Equal(10, Calls.Count);
        // MoveOff brings Xin2 back to radius 50 at height 40; five seconds later nine more calls,
        // ending in surround_show(), make 19.
        Run("Xin2.MoveOff", "Main Camera.CloseGS", "wait 3.5");
        Near(new Vector3(50, 40, 0), Find("Xin2").transform.localPosition);
        Assert.False(Find("Main Camera").GetComponent<Blur>().enabled);
        Run("wait 5");
        Assert.Equal("surround_show()", Calls.Last());
        Assert.Equal(19, Calls.Count);
    }
}
