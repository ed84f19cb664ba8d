/*
 * Covers small scene widgets one by one: the build menu's animator flags, the camera blur, the
 * slider bar's alpha, labels turned toward the camera, the webcam feed, a downloaded picture and
 * the marker's scale steps. Each test drives a widget through Run and reads back the component
 * state it sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class WidgetTests : SceneTest
{
    [Fact]
    public void Build_menu_toggles_open_and_close()
    {
        // OpenBuildButton toggles: the first press opens the menu and shows ZD, the second closes
        // both; CloseBuildeButton closes after an open.
        Animator menu = Find("Menu").GetComponent<Animator>();
        Run("BuildButton.OpenBuildButton");
        Assert.True(Find("ZD").activeSelf && menu.GetBool("IsOpen") && !menu.GetBool("IsClose"));
        Run("BuildButton.OpenBuildButton");
        Assert.True(!Find("ZD").activeSelf && menu.GetBool("IsClose") && !menu.GetBool("IsOpen"));
        Run("BuildButton.OpenBuildButton", "BuildButton.CloseBuildeButton");
        Assert.True(!Find("ZD").activeSelf && menu.GetBool("IsClose"));
    }

    [Fact]
    public void Blur_turns_on_and_off()
    {
        Run("Main Camera.OpenGS");
        Assert.True(Find("Main Camera").GetComponent<Blur>().enabled);
        Run("Main Camera.CloseGS");
        Assert.False(Find("Main Camera").GetComponent<Blur>().enabled);
    }

    [Fact]
    public void Slider_bar_goes_white_until_release_or_a_pointer_right_of_160()
    {
        Image bar = Find("LaTiao").GetComponent<Image>();
        // A touch at x 100 keeps the bar opaque until release returns alpha to 0.5; a touch at x
        // 200, right of 160, leaves it at 0.5.
        Run("LaTiao.changeToWhite", "touch 100 300", "wait 0.1");
        Assert.Equal(1f, bar.color.a);
        Run("release", "wait 0.1");
        Assert.Equal(0.5f, bar.color.a);
        Run("LaTiao.changeToWhite", "touch 200 300", "wait 0.1");
        Assert.Equal(0.5f, bar.color.a);
    }

    [Fact]
    public void Labels_face_the_camera()
    {
        LoadPosts();
        Transform label = Find("Xin0").transform.GetChild(0);
        Vector3 toCamera = Find("Main Camera").transform.position - label.position;
        // The label's forward must equal the unit vector toward the camera, normalised by the
        // length computed inline.
        Near(toCamera * (1 / System.MathF.Sqrt(toCamera.x * toCamera.x + toCamera.y * toCamera.y + toCamera.z * toCamera.z)), label.forward);
    }

    [Fact]
    public void Camera_feed_plays_the_first_camera_and_stops()
    {
        // By 0.1 seconds the feed plays the first camera; StopCamera stops it without removing the
        // texture.
        Run("wait 0.1");
        Assert.Equal("WebCamTexture(StandInCamera, playing)", Find("CameraFeed").GetComponent<Renderer>().material.mainTexture.ToString());
        Run("CameraFeed.StopCamera");
        Assert.Equal("WebCamTexture(StandInCamera, stopped)", Find("CameraFeed").GetComponent<Renderer>().material.mainTexture.ToString());
    }

    [Fact]
    public void Net_picture_clears_then_shows_the_download()
    {
        RawImage image = Find("NetPicture").GetComponent<RawImage>();
        // The download's bytes become the texture, so its size equals the length of tag.json; a
        // new ReadAndLoad clears the texture at once, before any wait.
        Run("NetPicture.ReadAndLoad " + Url("tag.json"), "wait 0.1");
        Assert.Equal("Texture2D(" + Read("tag.json").Length + " bytes)", image.texture.ToString());
        Run("NetPicture.ReadAndLoad " + Url("p0.jpg"));
        Assert.Null(image.texture);
    }

    [Fact]
    public void Marker_scales_big_small_and_back()
    {
        // ChangeBig sets scale 10, ChangeSmall 2 and RestChange 5.
        Run("Xin.ChangeBig");
        Assert.Equal(new Vector3(10, 10, 10), Find("Xin").transform.localScale);
        Run("Xin.ChangeSmall");
        Assert.Equal(new Vector3(2, 2, 2), Find("Xin").transform.localScale);
        Run("Xin.RestChange");
        Assert.Equal(new Vector3(5, 5, 5), Find("Xin").transform.localScale);
    }
}
