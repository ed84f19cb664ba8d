/*
 * Controls one marker object. SetWM fills the name label, parses the distance and m_WM, and shows
 * m_W for 0 or m_M for anything else. Each frame, ChangeToChange compares the distance with the
 * parent BuildZhouBian's GetValu() times 1000 to hide the object or restore it to m_Size.
 * ReadTouXiang loads the image named by SetInfo onto m_Pic. SetSize, SetInfo and Start must run
 * before these.
 */
using UnityEngine;
using System.Collections;

public class RoundPeopleReadInfo : MonoBehaviour
{
    private string m_TX;
    private bool isXiaoShi = false; //判断是否是在小时触发的
    private bool isClose = false; //判断是否关闭了小时刷新
    private float m_Size;

    public GameObject m_name;
    public GameObject m_W;
    public GameObject m_M;
    private int m_WM;
    private string m_id;
    private string m_imag;
    private float m_juli;

    public GameObject m_Pic;
    void Start()
    {
        // ReadTX appends this suffix after m_imag, so a download started before Start runs has no
        // suffix.
        m_TX = "?imageMogr2/thumbnail/100x100";
    }
    void Update()
    {
        ChangeToChange();
    }


    public int GetSex()
    {
        return m_WM;
    }
    public string getId()
    {
        return m_id;
    }
    public float getSize()
    {
        return m_Size;
    }
    public void ChangeXiaoShi()
    {
        isXiaoShi = true;
    }
    public void CloseButton()
    {
        isClose = true;
    }
    public void OpenButton()
    {
        isClose = false;
    }

    void ChangeToChange()
    {
        // The parent must have a BuildZhouBian. Example: GetValu() 2 gives 2000; with m_juli 2500,
        // isXiaoShi set and not closed, the scale becomes zero. With m_juli 1500 and isXiaoShi
        // clear, it returns to m_Size. At exactly 2000 nothing changes, and objects named
        // "otherpeople" are never rescaled here.
        if (this.name != "otherpeople" && m_juli > transform.parent.GetComponent<BuildZhouBian>().GetValu() * 1000 && isXiaoShi && !isClose)
        {
            transform.localScale = Vector3.zero;
        }
        else if (this.name != "otherpeople" && m_juli < transform.parent.GetComponent<BuildZhouBian>().GetValu() * 1000 && !isXiaoShi && !isClose)
        {
            transform.localScale = new Vector3(m_Size, m_Size, m_Size);
        }
    }

    public void SetSize(float _size)
    {
        m_Size = _size;
    }
    public void SetWM(string _wm, string _jl, string _name)
    {
        m_name.GetComponent<TextMesh>().text = _name;

        // Clearing isXiaoShi means the object can only be restored, not hidden, until
        // ChangeXiaoShi is called again.
        isXiaoShi = false;
        // float.Parse and int.Parse throw on text that is not numeric.
        m_juli = float.Parse(_jl);
        m_WM = int.Parse(_wm);
        if (m_WM == 0)
        {
            m_W.SetActive(true);
            m_M.SetActive(false);
        }
        else if (m_WM == 1)
        {

            m_W.SetActive(false);
            m_M.SetActive(true);
        }
        else
        {
            m_W.SetActive(false);
            m_M.SetActive(true);
        }

    }

    public void SetInfo(string _imag, string _id)
    {
        m_imag = _imag;
        m_id = _id;
    }


    public void ReadTouXiang()
    {
        StartCoroutine(ReadTX());

    }

    IEnumerator ReadTX()
    {
        WWW www = new WWW("http://images.example/" + m_imag + m_TX);
        yield return www;
        if (www.error != null)
        {
        }
        else if (www.isDone)
        {
            m_Pic.GetComponent<Renderer>().material.mainTexture = www.texture;
            // Only the "otherpeople" object calls the Android activity, and only after its texture
            // is set. If the download fails, no call is made.
            if (this.name == "otherpeople")
            {
                OverAll.jo.Call("surround_close_loading", string.Empty);
            }
        }

        yield return null;
    }
}
