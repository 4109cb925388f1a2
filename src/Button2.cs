using UnityEngine;
using UnityEngine.SceneManagement;
public class Button2 : MonoBehaviour
{
    int i;
    void Start()
    {
    }
    void Update()
    {
    }
    public void OnStartGame()
    {
        SceneManager.LoadScene("GuanQia" + i);
    }
    /// <summary>
    /// Receives diJiGe+1 from GuanqiaXuanZhe_main. Until then i is 0 and loads GuanQia0.
    /// </summary>
    void GuanqiaXuanZhe(int i)
    {
        this.i = i;
    }
	
}
