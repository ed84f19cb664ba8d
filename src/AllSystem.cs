/*
 * Public methods only set flags or store a value, and Update applies them on the next frame. It
 * creates or destroys a clone of m_ca named "LookCamera", and it switches between a "people" state
 * and a "biaoqian" state. Each switch scales B_biao and P_ren, toggles m_biao and m_ren, and
 * mirrors the choice into OverAll. Start and OpenAnime run a coroutine that waits five seconds,
 * spawns a prefab chosen by OverAll.G_AnimeType under this object, then sets OverAll.OpenModle.
 */
using DG.Tweening;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllSystem : MonoBehaviour
{

    public GameObject m_sui;
    public GameObject m_ca;
    /// <summary>
    /// Cleared in Update once acted on, so several calls within one frame cause a single action.
    /// </summary>
    bool isAdd;
    bool isDelete;
    public GameObject m_Lu;
    /// <summary>
    /// Tracks the current state for ChangeNeiBu. Only the toggle branch in Update writes it, and it
    /// starts false, so the first toggle selects "people".
    /// </summary>
    bool isPeople;
    bool isBiao;
    public GameObject B_biao;
    public GameObject P_ren;
    public GameObject m_biao;
    public GameObject m_ren;
    string m_type;
    void Update()
    {
        if (isAdd)
        {
            // Each AddCamera creates another clone with the same name.
            GameObject m_look = Instantiate(m_ca);
            m_look.name = "LookCamera";
            isAdd = false;
        }
        if (isDelete)
        {
            // The clone is found by the name set above, so only one look camera can be addressed
            // this way; with none there is nothing to destroy.
            isDelete = false;
            GameObject m_look = GameObject.Find("LookCamera");
            if (m_look != null)
            {
                Destroy(m_look);
            }
        }
        if (isBiao)
        {
            isBiao = false;
            // Any m_type other than "people" or "biaoqian" changes nothing, but the flag is still
            // cleared.
            if (m_type == "people")
            {
                OverAll.isPeople = true;
                B_biao.transform.localScale = Vector3.zero;
                P_ren.transform.localScale = Vector3.one;
                m_biao.SetActive(false);
                m_ren.SetActive(true);
            }
            else if (m_type == "biaoqian")
            {
                OverAll.isPeople = false;
                B_biao.transform.localScale = Vector3.one;
                P_ren.transform.localScale = Vector3.zero;
                m_biao.SetActive(true);
                m_ren.SetActive(false);
            }
        }
        // Runs after the isBiao block, so if both are set in one frame, the toggle decides the
        // final state.
        if (isChange)
        {
            isChange = false;
            // With isPeople false, it switches to people, sets WorldType "people" and calls
            // PeopleDown. The next call sets WorldType "biaoqian" and makes no such call.
            if (isPeople == false)//标签false
            {
                OverAll.isPeople = true;
                B_biao.transform.localScale = Vector3.zero;
                P_ren.transform.localScale = Vector3.one;
                m_biao.SetActive(false);
                m_ren.SetActive(true);
                isPeople = true;
                OverAll.WorldType = "people";
                OverAll.jo.Call("PeopleDown", "");
            }
            else if (isPeople == true)//人 true
            {
                OverAll.isPeople = false;
                B_biao.transform.localScale = Vector3.one;
                P_ren.transform.localScale = Vector3.zero;
                m_biao.SetActive(true);
                m_ren.SetActive(false);
                isPeople = false;
                OverAll.WorldType = "biaoqian";
            }
        }
    }
    public void OpenSui()
    {
        m_sui.SetActive(true);
    }
    public void CloseSui()
    {
        m_sui.SetActive(false);
    }
    void Start()
    {
        StartCoroutine("SnowManOpen");
    }
    IEnumerator SnowManOpen()
    {
        // Start and OpenAnime each start a new instance of this coroutine, so every call spawns
        // its own prefab after the delay.
        yield return new WaitForSeconds(5);

        if (OverAll.G_AnimeType == 1)
        {
            Random.Range(0, 10);
        }
        else if (OverAll.G_AnimeType == 2)
        {
            GameObject m_houzi = (GameObject)Instantiate(Resources.Load("Prefabs/HZToBig"));
            // Parented before the local position and rotation are set, so those values are offsets
            // from this object.
            m_houzi.transform.parent = transform;
            m_houzi.transform.localPosition = new Vector3(0, -1.02f, 8.38f);
            m_houzi.transform.localEulerAngles = new Vector3(0, 180, 0);
            m_houzi.name = "HZToBig";
        }
        else if (OverAll.G_AnimeType == 3)//财神
        {
            GameObject m_caishen = (GameObject)Instantiate(Resources.Load("Prefabs/CaiShen"));
            m_caishen.transform.parent = transform;
            m_caishen.transform.localPosition = new Vector3(0, -1.137f, 8.38f);
            m_caishen.transform.localEulerAngles = new Vector3(0, 180, 0);
            m_caishen.name = "CaiShen";
        }
        else if (OverAll.G_AnimeType == 4)
        {
            GameObject m_qbt = (GameObject)Instantiate(Resources.Load("Prefabs/QiuBiTe"));
            m_qbt.transform.parent = transform;
            m_qbt.transform.localPosition = new Vector3(4.04f, 18.07f, 20.57f);
            m_qbt.transform.localEulerAngles = new Vector3(0, 180, 0);
            m_qbt.name = "QiuBiTe";
        }

        // Set after the wait for every G_AnimeType, including values that spawn nothing.
        OverAll.OpenModle = true;
        yield return null;
    }
    public void AddCamera()
    {
        isAdd = true;
    }
    public void DeleteCamera()
    {
        isDelete = true;
    }
    public void OpenLu()
    {
        m_Lu.SetActive(true);
        // Applied after activation, relative to m_Lu's parent.
        m_Lu.transform.localPosition = new Vector3(0, 1f, 1.3f);
        m_Lu.GetComponent<MosterChangeRotate>().ToDown();
        OverAll.OpenModle = true;
    }
    public void OpenAnime()
    {
        StartCoroutine("SnowManOpen");
    }
    public void ChangeType(string _type)
    {
        isBiao = true;
        // Read by Update only while isBiao is set.
        m_type = _type;
    }
    bool isChange;
    public void ChangeNeiBu()
    {
        isChange = true;
    }
    public void JiePin(string _dizhi)
    {
    }
}
