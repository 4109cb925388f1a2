/*
 * Loads the scene named by the string passed to OnStartGame. Start, Update and ReceiveCube have
 * empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Button_guanQiaXuanZHe : MonoBehaviour
{
    public Text zhuanTai;
    public Text jinBiShu;
    public Image imageTongJi;
    public int ID;
    public float zongFeng;

    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    void ReceiveCube(GuanqianPerson n)
    {
        
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    public void OnStartGame(string sceneName)
    {
            
        // LoadScene by name works only for a scene added to the build settings.
        SceneManager.LoadScene(sceneName);
			Debug.Log("12312312312");
			
    }


}
