/*
 * In LateUpdate, after the sphere has moved, keeps the camera at its starting offset from the
 * sphere. On Android, Back opens UIJieMian and freezes time.
 */
using UnityEngine;
//计数摄像机的坐标
public class SCamera : MonoBehaviour
{
	public GameObject sphere;
	//向量
	private Vector3 vector3;
	public GameObject UIJieMian;

    void Start()
    {
		//向量等于摄像机坐标减去球的坐标
        vector3 = transform.position-sphere.transform.position;
    }

    void Update()
    {
        
    }
	void LateUpdate()
	{
		//让摄像机跟着球走
		transform.position = sphere.transform.position+vector3;
		//安卓键盘如果点击了返回键那么久弹出菜单如果游戏开始/中进入的UI菜单上第一个是进入游戏那么第一个按键的触发就进入游戏
		if((Application.platform == RuntimePlatform.Android)&&(Input.GetKeyDown(KeyCode.Escape))){
			UIJieMian.SetActive(true);
			Time.timeScale=0;

		}
	}
}
