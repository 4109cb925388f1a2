using UnityEngine;
using UnityEngine.SceneManagement;
public class Button2 : MonoBehaviour
{
    int guanQia;
    void Start()
    {
    }
    void Update()
    {
    }
    public void OnStartGame()
    {
        SceneManager.LoadScene("GuanQia" + guanQia);
    }
    /// <summary>
    /// Receives diJiGe+1 from GuanqiaXuanZhe_main. Until then guanQia is 0 and loads GuanQia0.
    /// </summary>
    void GuanqiaXuanZhe(int guanQia)
    {
        this.guanQia = guanQia;
    }
	
}
