/*
 * Start and Update have empty bodies, so attaching this adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 触发事件
/// </summary>
public class ChuFaShiJian : MonoBehaviour
{
    void Start()
    {
       
    }
    void Update()
    {
    }
}
