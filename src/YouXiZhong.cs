/*
 * Treats the object as dead once its y drops below SiWangGao. It then freezes time, shows
 * UIJieMian and makes the countdown button clickable again.
 */
using UnityEngine;
using UnityEngine.UI;
public class YouXiZhong : MonoBehaviour
{
	//物体坐标 
	private Vector3 WeiZiXiangLian;

	//思望高度
	public float SiWangGao=-10;
	//死亡之后调出的菜单
	public GameObject UIJieMian;
	//开始游戏倒计时的状态 会影响球的动作
	public GameObject Image_kaiSiYouXiDaoJiShi;

    void Awake()
    {
       
    }
    void LateUpdate()
    {
        WeiZiXiangLian= transform.position;
		//判断球是否沉前
		if(WeiZiXiangLian.y<SiWangGao)
		{
			SiWan();
			
		}
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void FixedUpdate()
    {
        
    }
	
	private void SiWan()
	{
		// LateUpdate still runs at timeScale 0, so this repeats every frame while the object stays
		// below. Image_kaiSiYouXiDaoJiShi must be set whenever UIJieMian is.
		if(UIJieMian!=null){
		Time.timeScale=0;
        UIJieMian.SetActive(true);
		Image_kaiSiYouXiDaoJiShi.GetComponent<Button>().interactable=true;
		
	   }
		
	}
	
    
}
