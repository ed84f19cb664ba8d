/*
 * Lays out the entries of a JSON tag_list around this object, one per child, and can also show a
 * single entry on o_people and feed danmu text to a DMOpen component. Public methods mostly store
 * a URL or raise a flag, and Update acts on those flags on a later frame. The reload and filter
 * steps also wait while OverAll.AllRun is false. A reload resets every child, bumps m_load and
 * starts DuQutext, which starts one BuidX per entry; BuidX fills child i after a staggered delay
 * and adds it to m_g, the list the filter pass walks. Each AddRead call raises ReadJD toward
 * ReadCount, and the first call after a reload closes loading through OverAll.jo and lets a
 * pending danmu load start.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;
using System.Collections.Generic;

 public class BuidXin : MonoBehaviour
{


   

    /// <summary>
    /// JianTou is scaled to one while a single entry is shown and to zero on restore; Update turns
    /// it toward o_people each frame while OverAll.LookPeople is false.
    /// </summary>
    public GameObject JianTou;

    /// <summary>
    /// o_people holds the single entry fetched by JsDuQu and placed by SetX; it is set to scale
    /// zero before each fetch and on restore.
    /// </summary>
    public GameObject o_people;
    public GameObject m_huanyuan;
    public GameObject c_1;
    public GameObject c_2;
    public GameObject c_3;
    public GameObject c_4;
    public GameObject PeopleAll;

    private string m_url;
   
    /// <summary>
    /// m_g holds the children BuidX has filled since the last reload, in the order their delays ran
    /// out. The filter pass acts only on these, so o_people and children not yet filled are left
    /// alone.
    /// </summary>
    List<GameObject> m_g = new List<GameObject>();

    public void StopGame()
    {
        // A time scale of zero also stalls WaitForSeconds, so pending BuidX delays stop counting
        // until PlayGame sets it back to one.
        Time.timeScale = 0.0f;
    }
    public void PlayGame()
    {
        Time.timeScale = 1.0f;
    }

   
    public void AllStop()
    {
        // While OverAll.AllRun is false, Update skips the filter and reload steps, and requests
        // made meanwhile wait until AllRun.
        OverAll.AllRun = false;
    }
    public void AllRun()
    {
        OverAll.AllRun = true;
    }
    
    /// <summary>
    /// ReadCount is the tag_list size from the latest DuQutext answer; ReadJD counts AddRead calls.
    /// The reload step zeroes both.
    /// </summary>
    int ReadCount = 0;
    int ReadJD = 0;

    private bool isChuShi;

    public void AddRead()
    {
        this.ReadJD++;
        // Fires only when the count lands exactly on ReadCount, e.g. on the third call for a list
        // of three. Later calls leave the flags as they are.
        if (this.ReadJD == this.ReadCount)
        {
            OverAll.isAllOver = true;
            this.isCanRest = true;

            OverAll.CanChangeType = true;
        }
        
    }

    public void SetQuad()
    {
        // Repeats the last RestUrl with the same m_url, so every child is reset and the list
        // fetched again.
        RestUrl(m_url);
    }

    void Start()
    {
        // GameObject.Find searches only active objects, so BingBingBing must be active in the
        // scene when Start runs.
        GameObject.Find("BingBingBing").gameObject.SetActive(false);
    }
    public void BiaoQianShuaiXuan(string _str)
    {
        // The key is applied by Update on a later frame, and only while OverAll.AllRun is true;
        // only the last key stored before that frame takes effect.
        m_shuaixuan = _str;
        isShaiXuan = true;
    }
    IEnumerator JsDuQu()
    {

        // o_people is hidden before the fetch. If the request fails, SetX never runs and o_people
        // stays hidden.
        o_people.transform.localScale = Vector3.zero;
        WWW www = new WWW(m_js);
        yield return www;
        if (www.error == null && www.isDone)
        {
            JsonData quadInfo = JsonMapper.ToObject(www.text);

            string m_image;

            // For music the image is qiniu_album_pic when qiniu_key is non-empty; otherwise, and
            // for every other type, it is qiniu_key.
            if (quadInfo["data"]["type"].ToString() == "music")
            {
                if (quadInfo["data"]["qiniu_key"].ToString() != string.Empty)
                {
                    m_image = quadInfo["data"]["qiniu_album_pic"].ToString();
                }
                else
                {
                    m_image = quadInfo["data"]["qiniu_key"].ToString();
                }
            }
            else
            {
                m_image = quadInfo["data"]["qiniu_key"].ToString();
            }


            string S_name;

            if (quadInfo["data"]["nickname"].ToString() == null || quadInfo["data"]["nickname"].ToString() == string.Empty)
            {
                S_name = string.Empty;
            }
            else
            {
                S_name = quadInfo["data"]["nickname"].ToString();
            }

            // distance goes in twice: once as the placement radius, which SetX may raise, and once
            // as the raw text for the label.
            StartCoroutine(
          SetX(quadInfo["data"]["azimuth"].ToString(),
          quadInfo["data"]["distance"].ToString(),
          quadInfo["data"]["user_id"].ToString(),
          m_image,
          quadInfo["data"]["content"].ToString(),
          quadInfo["data"]["type"].ToString(),
          quadInfo["data"]["distance"].ToString(),
          quadInfo["data"]["user_img"].ToString(),
          quadInfo["data"]["sex"].ToString(),
          quadInfo["data"]["mood_id"].ToString(),
          quadInfo["data"]["street_address"].ToString(),
          S_name
          ));
        }
        yield return null;
    }

    private bool isDMJiaZai;


    void Update()
    {
        // Needs both flags. isDMJiaZai comes from SetDmUrl, and OverAll.IsDmJiaZai is set below
        // after the first AddRead of a reload. Clearing both means each pairing starts one load.
        if (isDMJiaZai && OverAll.IsDmJiaZai)
        {
            this.isDMJiaZai = false;
             OverAll.IsDmJiaZai = false;
            // m_numb is above zero once any danmu load has run, so a later load first closes and
            // clears DMOpen. After this step m_numb is always 1.
            if (m_numb > 0)
            {
                this.m_danmuBuild.GetComponent<DMOpen>().CloseDM();
                this.m_danmuBuild.GetComponent<DMOpen>().ClearDM();
                this.m_numb = 0;
            }
            m_numb += 1;
            StartCoroutine(DMDuQu());
        }
        // ReadJD above zero means at least one AddRead since the reset. isChuShi, cleared by
        // RestUrl, limits this to once per reload.
        if (this.ReadJD>0 && !this.isChuShi)
        {
            this.isChuShi = true;
            OverAll.jo.Call("surround_close_loading", String.Empty);
            
             OverAll.IsDmJiaZai = true;

        }
	    // Switches to single-entry view. Scaling this object to zero also hides every child,
	    // because child transforms inherit the parent's scale.
	    if(isBiaoQianChange)
	    {

	        JianTou.transform.localScale = Vector3.one;

            if (OverAll.isPeople)
            {
                PeopleAll.transform.localScale = Vector3.zero;
            }
            this.transform.localScale = Vector3.zero;
            c_1.SetActive(false);
            c_2.SetActive(false);
            c_3.SetActive(false);
            c_4.SetActive(false);

	        m_huanyuan.SetActive(true);

             StartCoroutine(JsDuQu());

         isBiaoQianChange = false;

         

	    }
      
        // LookAt points JianTou's forward axis at o_people.
        if (!OverAll.LookPeople)
        {
            JianTou.transform.LookAt(o_people.transform);
        }


        // Undoes the single-entry view. When OverAll.isPeople is true, only PeopleAll is scaled
        // back and this object stays at scale zero.
        if (isBiaoQianHuanYuan)
        {
            if (OverAll.isPeople)
            {
                PeopleAll.transform.localScale = Vector3.one;
            }
            else
            {
                this.transform.localScale = Vector3.one;
            }

            JianTou.transform.localScale = Vector3.zero;
         
             c_1.SetActive(true);
            c_2.SetActive(true);
            c_3.SetActive(true);
            c_4.SetActive(true);

             m_huanyuan.SetActive(false);

             o_people.transform.localScale = Vector3.zero;
             isBiaoQianHuanYuan = false;

             // BiaoQianFanHui is called unless OverAll.isOneButtonPrassd was set, and the flag is
             // cleared either way.
             if (!OverAll.isOneButtonPrassd)
             {
                 OverAll.jo.Call("BiaoQianFanHui", string.Empty);
             }

             OverAll.isOneButtonPrassd = false;
        }


        if(OverAll.AllRun)
        {


            if (isShaiXuan)
            {
                this.isShaiXuan = false;
                // A key starting with 0 hides entries whose GetWMzhi is 1, one starting with 1
                // hides those whose GetWMzhi is 0, and 2 ignores it. A music, video or picture
                // suffix hides the other two types. Example: "1video" hides a video entry whose
                // GetWMzhi is 0 and shows one whose GetWMzhi is 1. A key not listed here changes
                // nothing.
                switch (this.m_shuaixuan)
                {
                    // Entries BuidX adds after this pass keep the active state the reload gave
                    // them, so they show until another key is set.
                    case "2default":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            m_g[i].SetActive(true);
                        }
                        break;
                    case "0default":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 1)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "1default":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 0)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;

                    case "2music":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            // Types other than music, video and picture are shown under every type
                            // filter.
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "picture" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "video")
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "2video":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "picture" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "music")
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "2picture":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "music" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "video")
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "1music":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "picture" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "video" || m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 0)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "1video":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "picture" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "music" || m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 0)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "1picture":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "music" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "video" || m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 0)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "0music":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "picture" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "video" || m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 1)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "0video":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "picture" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "music" || m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 1)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                    case "0picture":
                        for (int i = 0; i < m_g.Count; i++)
                        {
                            if (m_g[i].GetComponent<MoveOnOff>().WhatType() == "music" || m_g[i].GetComponent<MoveOnOff>().WhatType() == "video" || m_g[i].GetComponent<MoveOnOff>().GetWMzhi() == 1)
                            {
                                m_g[i].SetActive(false);
                            }
                            else
                            {
                                m_g[i].SetActive(true);
                            }
                        }
                        break;
                }
            }


            // RestUrl forces isCanRest, so every reload runs; what the previous load still had
            // pending is dropped through m_load.
            if (isRest)
            {
                // Both counters restart here, and ReadCount stays 0 until DuQutext gets its
                // answer.
                isRest = false;
                ReadCount = 0;
                ReadJD = 0;
                if (isCanRest)
                {
                    // Each child is reactivated, which undoes any filter, then set to size and
                    // scale zero and its texture is cleared. Children the new list does not fill
                    // therefore stay invisible. Every child needs MoveOnOff and V2Type.
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        transform.GetChild(i).gameObject.SetActive(true);
                        transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().setSize(0);
                        
                        
                        this.transform.GetChild(i).gameObject.GetComponent<V2Type>().ClearTexture();
                        transform.GetChild(i).gameObject.transform.localScale = Vector3.zero;
                    }
                    m_g.Clear();
                    // The increment must come before DuQutext starts, because DuQutext and each
                    // BuidX record m_load when they begin.
                    m_load++;
                    this.isCanRest = false;
                    StartCoroutine(DuQutext());
                    // Runs after the textures are cleared, so Unity can free assets that nothing
                    // references any more.
                    Resources.UnloadUnusedAssets();
                   
                }
            }

        }

    }

    private bool isRest;

    public float m_1 =3.0f;
    public float m_2 = 5.0f;
    public float m_3 = 7.0f;
    public float m_4 = 9.0f;
    public float m_5 = 11.0f;


    public float m_6 = 9.0f;
    public float m_7 = 11.0f;
    public float m_8 = 11.0f;
    public float m_9 = 11.0f;
    public float m_10 = 11.0f;
    public float m_11 = 11.0f;
    public float m_12 = 11.0f;

    /// <summary>
    /// Only records the request; the reset runs on a later Update while OverAll.AllRun holds.
    /// isAllOver and CanChangeType stay false until AddRead reaches ReadCount or the list comes
    /// back empty. Clearing isChuShi lets the next first AddRead close loading again.
    /// </summary>
    public void RestUrl(string _url)
    {
        OverAll.isAllOver = false;
        

        this.m_url = _url;

        OverAll.CanChangeType = false;
       this.isRest = true;
       this.isCanRest = true;

       isChuShi = false;
    }

    private string m_shuaixuan = string.Empty;

    private bool isShaiXuan;

    private bool isCanRest = true;

    /// <summary>
    /// n_one becomes 1 after the first effect bundle is requested and is never reset in this class,
    /// so this component requests at most one bundle in its lifetime.
    /// </summary>
    private int n_one;

    /// <summary>
    /// type_key is scratch space for the loop; its value is passed into each BuidX call as that
    /// call starts.
    /// </summary>
    private string type_key;

    // Counts reloads, so a load or placement started before the latest one can tell it is stale.
    private int m_load;

    IEnumerator DuQutext()
    {
        int load = m_load;
        WWW www = new WWW(m_url);
        yield return www;
        // A later reload has taken over the children; this answer is dropped.
        if (load != m_load)
        {
            yield break;
        }


        // After a failed request nothing marks the set finished, so isAllOver and CanChangeType
        // stay false; only another RestUrl or SetQuad retries.
        if (www.error!=null)
        {
            isCanRest = true;
        } else if (www.isDone)
        {


			
            JsonData jd = JsonMapper.ToObject(www.text);

            // BuidX fills child i for each i below ReadCount, so this object needs at least that
            // many children.
            ReadCount = jd["data"]["tag_list"].Count;

            // An empty list never reaches AddRead, so the loading screen is closed and the set
            // marked done here instead.
            if (ReadCount == 0)
            {
                OverAll.jo.Call("surround_close_loading", String.Empty);
                OverAll.isAllOver = true;
                this.isCanRest = true;
                OverAll.CanChangeType = true;
            }
            else
            {
               

                // The bundle flags are checked in the order snow, 3, 4, 6, 8. The first one set to
                // "1" while n_one is 0 loads and blocks the rest. Example: with is_need_snow4 and
                // is_need_snow8 both "1" on the first load, only the snow4 bundle is requested.
                if (jd["data"]["is_need_snow"].ToString() == "1" && n_one == 0)
                {


                    StartCoroutine(
                  OverAll.NetLoad(
                  "http://assets.example/Snowfall.assetbundle",
                    new Vector3(0, 32.27f, 0),
                    new Quaternion(0, 0, 0, 0)
                  ));
                    n_one = 1;
                }

                

                // Flags 1, 2, 5 and 7 set G_AnimeType to 1, 2, 3 and 4, and later checks overwrite
                // earlier ones: with snow2 and snow7 both "1" the value ends at 4. If none is set,
                // the previous value stays.
                if (jd["data"]["is_need_snow1"].ToString() == "1")
                {
                    OverAll.G_AnimeType = 1;
                }
                if (jd["data"]["is_need_snow2"].ToString() == "1")
                {
                    OverAll.G_AnimeType = 2;
                }
                if (jd["data"]["is_need_snow3"].ToString() == "1" && n_one == 0)
                {
                    StartCoroutine(
                  OverAll.NetLoad(
                  "http://assets.example/HB.assetbundle",
                    new Vector3(0, 32.27f, 0),
                    new Quaternion(0, 0, 0, 0)
                  ));
                    n_one = 1;
                }
                if (jd["data"]["is_need_snow4"].ToString() == "1" && n_one == 0)
                {
                    StartCoroutine(
                  OverAll.NetLoad(
                  "http://assets.example/YB.assetbundle",
                    new Vector3(0, 32.27f, 0),
                    new Quaternion(0, 0, 0, 0)
                  ));
                    n_one = 1;
                }
                if (jd["data"]["is_need_snow5"].ToString() == "1")
                {
                    OverAll.G_AnimeType = 3;
                }
                if (jd["data"]["is_need_snow6"].ToString() == "1" && n_one == 0)
                {
                    StartCoroutine(
                  OverAll.NetLoad(
                  "http://assets.example/Xin.assetbundle",
                    new Vector3(0, 32.27f, 0),
                    new Quaternion(0, 0, 0, 0)
                  ));
                    n_one = 1;
                }
                if (jd["data"]["is_need_snow7"].ToString() == "1")
                {
                    OverAll.G_AnimeType = 4;
                }
                if (jd["data"]["is_need_snow8"].ToString() == "1" && n_one == 0)
                {
                    StartCoroutine(
                  OverAll.NetLoad(
                  "http://assets.example/TY.assetbundle",
                    new Vector3(0, 32.27f, 0),
                    new Quaternion(0, 0, 0, 0)
                  ));
                    n_one = 1;
                }

                for (int i = 0; i < ReadCount; i++)
                {
                    if (jd["data"]["tag_list"][i]["type"].ToString() == "music")
                    {
                        if (jd["data"]["tag_list"][i]["qiniu_key"].ToString() != string.Empty)
                        {
                            type_key = jd["data"]["tag_list"][i]["qiniu_album_pic"].ToString();
                        }
                        else
                        {
                            type_key = jd["data"]["tag_list"][i]["qiniu_key"].ToString();
                        }
                    }
                    else
                    {
                        type_key = jd["data"]["tag_list"][i]["qiniu_key"].ToString();
                    }


                    

                    // i serves as both the delay index and the child index. Entry 0 is placed at
                    // once and entry 5 after 0.5 s, and entry i always fills child i.
                    StartCoroutine(
                      BuidX(
                      i,
                      jd["data"]["tag_list"][i]["azimuth"].ToString(),
                      jd["data"]["tag_list"][i]["distance"].ToString(),
                      i,
                      jd["data"]["tag_list"][i]["user_id"].ToString(),
                      type_key,
                      jd["data"]["tag_list"][i]["content"].ToString(),
                      jd["data"]["tag_list"][i]["type"].ToString(),
                      jd["data"]["tag_list"][i]["distance"].ToString(),
                      jd["data"]["tag_list"][i]["user_img"].ToString(),
                      jd["data"]["tag_list"][i]["sex"].ToString(),
                      jd["data"]["tag_list"][i]["mood_id"].ToString(),
                      jd["data"]["tag_list"][i]["street_address"].ToString(),
                      jd["data"]["tag_list"][i]["nickname"].ToString()
                      )
                      );

                  
                } 
            }






           

            
        }
        yield return null;
    }


    public GameObject m_zhezhao;


    public void OpenZheZhao()
    {
        m_zhezhao.SetActive(true);
    }
    public void CloseZheZhao()
    {
        m_zhezhao.SetActive(false);
    }
    public GameObject m_Progress;


    public float GetValu()
    {
        // m_Progress needs a UI Slider component; this returns the slider's current value.
        return this.m_Progress.GetComponent<UnityEngine.UI.Slider>().value;
    }

    public GameObject m_danmuBuild;

    private string m_DMUrl;

    /// <summary>
    /// Only records the URL; the fetch waits until Update also sees OverAll.IsDmJiaZai.
    /// </summary>
    public void SetDmUrl(string _url)
    {
        this.m_DMUrl = _url;

        this.isDMJiaZai = true;

       

    }

    private int m_numb;

    IEnumerator DMDuQu()
    {
        WWW DM_text = new WWW(m_DMUrl);
        yield return DM_text;

        if (DM_text.isDone)
        {

            JsonData jd = JsonMapper.ToObject(DM_text.text);
            

            // Each entry's content is queued with AddDanMu in list order. StartDanMu below runs
            // whether or not anything was queued.
            for (int i = 0; i < jd["data"]["tag_list"].Count; i++)
            {
                this.m_danmuBuild.GetComponent<DMOpen>().AddDanMu(jd["data"]["tag_list"][i]["content"].ToString()); 
            }

            
        }
        this.m_danmuBuild.GetComponent<DMOpen>().StartDanMu();
        yield return null;
    }

    /// <summary>
    /// m_s1 is passed to setSpeen for each entry placed by SetX or BuidX, so a change affects only
    /// entries placed after it.
    /// </summary>
    public int m_s1 = 20;

    IEnumerator SetX(string _jd, string _jl, string id, string image, string contect, string type, string _long, string user_image, string _wmZhi, string _mood, string _dizhi, string _name)
    {
        // Distances under 20 are raised to 30 for radius, height and scale, as in BuidX.
        float ss = float.Parse(_jl);
        if (ss < 20)
        {
            _jl = "30";
            ss = 30;
        }

        // Converts the azimuth to radians after turning it by 180 degrees. Example: azimuth 90
        // gives 270 degrees, about 4.712 rad, so cos is about 0 and sin is -1.
        string m_jd = ((float.Parse(_jd) + 180) * Mathf.PI / 180).ToString();

        o_people.gameObject.GetComponent<MoveOnOff>().SetLong(float.Parse(_jl));
            


            
            
        

        o_people.gameObject.GetComponent<MoveOnOff>().SetInfo(id, image, contect, type,
            user_image, _mood, _name, _jl);
        o_people.gameObject.GetComponent<V2Type>().SetInfo(id, image, user_image, contect, type,_dizhi);
        o_people.gameObject.GetComponent<MoveOnOff>().SetWMan(int.Parse(_wmZhi));

        // The label uses the raw distance, so an entry at distance 10 reads "10m" but is placed at
        // radius 30.
        o_people.gameObject.GetComponentInChildren<TextMesh>().text = _long + "m";

        ss = ss * 0.8f;

        // The scale is 0.07 of the height. Example: distance 50 gives a height of 40 and a scale
        // of 2.8; distance 10, raised to 30, gives a height of 24 and a scale of 1.68.
        float m_ds = ss * 0.08f- ss * 0.01f;

        o_people.gameObject.transform.localScale = new Vector3(m_ds, m_ds, m_ds);
        o_people.gameObject.GetComponent<MoveOnOff>().setSize(m_ds);
        
        o_people.gameObject.GetComponent<MoveOnOff>().setSpeen(m_s1);

        // The entry sits on a circle of radius distance at that height. Example: azimuth 90 and
        // distance 50 put it near (0, 40, -50).
        o_people.gameObject.transform.localPosition = new Vector3(UnityEngine.Mathf.Cos(float.Parse(m_jd)) * float.Parse(_jl), ss, UnityEngine.Mathf.Sin(float.Parse(m_jd)) * float.Parse(_jl));
        o_people.gameObject.GetComponent<MoveOnOff>().SetPosition(o_people.gameObject.transform.localPosition);


        yield return null;
    }

    /// <summary>
    /// Fills child i from one tag_list entry with the same rules as SetX. DuQutext passes the list
    /// index as both _time and i.
    /// </summary>
    IEnumerator BuidX(int _time, string _jd, string _jl,int i ,string id,string image, string contect, string type, string _long, string user_image, string _wmZhi, string _mood, string _dizhi, string _name)
    {
        float ss = float.Parse(_jl);
        if (ss < 20)
        {
            _jl = "30";
            ss = 30;
        }
        string m_jd = ((float.Parse(_jd) + 180) * Mathf.PI / 180).ToString();

        int load = m_load;
        // The delay is 0.1 s per index and runs on scaled time, so StopGame pauses it.
        yield return new WaitForSeconds(_time * 0.1f);
        // A reload while this post waited has reset the children for a new set.
        if (load != m_load)
        {
            yield break;
        }

        this.transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().SetLong(float.Parse(_jl));



        this.transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().SetInfo(id, image, contect, type,
            user_image, _mood, _name, _jl);

        this.transform.GetChild(i).gameObject.GetComponent<V2Type>().SetInfo(id, image, user_image, contect, type, _dizhi);

        this.transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().SetWMan(int.Parse(_wmZhi));

        this.transform.GetChild(i).gameObject.transform.parent = this.transform;

        // Renames the child "Xin" plus its index, e.g. "Xin3" for child 3.
        this.transform.GetChild(i).gameObject.name = "Xin"+i.ToString();

        this.transform.GetChild(i).gameObject.GetComponentInChildren<TextMesh>().text = _long + "m";

      

        ss = ss * 0.8f;

        float m_ds = ss * 0.08f - ss * 0.01f;

        this.transform.GetChild(i).gameObject.transform.localScale = new Vector3(m_ds, m_ds, m_ds);
        this.transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().setSize(m_ds);
        this.transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().setSpeen(m_s1);

        // Beyond 220 the height comes from a random range instead. Example: distance 300 keeps
        // radius 300 and scale 16.8, but the height is picked between 6.08 and 174.48 instead of
        // 240.
        if (float.Parse(_jl)>220)
        {
            ss = UnityEngine.Random.Range(6.08f, 174.48f);
        }

        this.transform.GetChild(i).gameObject.transform.localPosition = 
            new Vector3(UnityEngine.Mathf.Cos(float.Parse(m_jd)) * float.Parse(_jl),
                ss,
                UnityEngine.Mathf.Sin(float.Parse(m_jd)) * float.Parse(_jl));
        this.transform.GetChild(i).gameObject.GetComponent<MoveOnOff>().SetPosition(this.transform.GetChild(i).gameObject.transform.localPosition);

        // Only children reaching this line join m_g, so the filter never sees a child whose BuidX
        // was dropped as stale.
        m_g.Add(this.transform.GetChild(i).gameObject);

       

        yield return null;
    }

    public GameObject m_Changeing;

    private bool isBiaoQianChange;

    private string m_js;

    /// <summary>
    /// Update handles this on a later frame: it hides the set and c_1 to c_4, shows m_huanyuan and
    /// starts JsDuQu on this URL.
    /// </summary>
    public void BiaoQianChange(string _url)
    {
        m_js = _url;

        OverAll.LookPeople = false;

        this.isBiaoQianChange = true;
    }

    /// <summary>
    /// JianTou is hidden at once; the rest of the restore runs on a later Update.
    /// </summary>
    public void BiaoQianHuanYuan()
    {
        JianTou.transform.localScale = Vector3.zero;
        this.isBiaoQianHuanYuan = true;

    }

    private bool isBiaoQianHuanYuan;
}
