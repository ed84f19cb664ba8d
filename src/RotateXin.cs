/*
 * Stores an integer distance through SetLong and returns it through GetLong. ChangeBig,
 * ChangeSmall and RestChange set the object's local scale to fixed uniform sizes of 10, 2 and 5.
 */
using UnityEngine;

public class RotateXin : MonoBehaviour
{
    private int m_juli;

    void Start()
    {

    }
    void Update()
    {

    }

    //设置距离
    public void SetLong(int _jl)
    {
        m_juli = _jl;
    }
    //获取距离
    public int GetLong()
    {
        return m_juli;
    }
    //改变大小
    public void ChangeBig()
    {
        transform.localScale = new Vector3(10, 10, 10);
    }
    //改变大小
    public void ChangeSmall()
    {
        transform.localScale = new Vector3(2, 2, 2);
    }
    public void RestChange()
    {
        transform.localScale = new Vector3(5, 5, 5);
    }
    public void ToDiYi()
    {

    }
}
