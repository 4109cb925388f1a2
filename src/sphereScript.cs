using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class sphereScript : MonoBehaviour
{
	private Rigidbody rigidbody1;
	//加速倍速
	public float beishu;
	//已收集的个数
	private float shiQuGeShu =0;
	//总个数
	public float zongGeShu;

	//拾取到的个数
	public Text text1;
	//拾取进度条
	public Image image1;
	//游戏结束显示的UI
	public GameObject UIJieMian;
	//开始游戏前倒计时
	public GameObject kaiShiYouXi2;
	//关卡对应的ID 
	public int ID;

   Gyroscope m_Gyro;
   bool gyroBool;

   private Vector3 WeiYiXiangLiang;
   private float horizontal;
   private float vertical;
   private float horizontal1;
   private float vertical1;
   private float timeSpend;
   public Text kaiShiYouXi_Text;
   
	void Awake()
    {
		if(text1!=null && image1!=null){
		text1.text="拾取个数:"+shiQuGeShu.ToString();
		image1.fillAmount=0;	
		}
		
	    // The acceleration read here becomes the baseline, so the device's starting tilt counts as
	    // level.
	    gyroBool = SystemInfo.supportsGyroscope;
        if (gyroBool)
        {
            m_Gyro = Input.gyro;
            m_Gyro.enabled = true;
            horizontal = Input.acceleration.x;
            vertical = Input.acceleration.y;

        }
    }
    void Start()
    {
		rigidbody1 = GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {
		// No force is applied while the countdown object is active.
		if(!kaiShiYouXi2.activeSelf){
			if (gyroBool)
        {
            horizontal1 = Input.acceleration.x;
            vertical1 = Input.acceleration.y;
            // Tilt is measured from the baseline. For example, a baseline x of 0.1 and a current
            // 0.3 push by 0.2 along x.
            WeiYiXiangLiang = new Vector3(horizontal1 - horizontal, 0, vertical1 - vertical);
        }else
        {
            horizontal = Input.GetAxis("Horizontal");
            vertical = Input.GetAxis("Vertical");
            WeiYiXiangLiang = new Vector3(horizontal, 0, vertical);
        }
        
		// The push scales with beishu and is applied every physics step.
		rigidbody1.AddForce(WeiYiXiangLiang * beishu);
		}
        
    }
	void OnCollisionStay(Collision other)
	{
		if(other.gameObject.CompareTag("JiaLi")){
			//碰撞到
			float jiaoDu =Mathf.Round(other.gameObject.transform.eulerAngles.y)%360;
			// The angle is rounded to whole degrees, so walls at 0, 90, 180 or 270 degrees push
			// with 50 against their facing. Other angles push nothing.
			if(jiaoDu == 0){
				rigidbody1.AddForce(new Vector3(0, 0, -50)); 
				
			}else if(jiaoDu == 90){
				rigidbody1.AddForce(new Vector3(-50, 0, 0)); 
				
			}else if(jiaoDu == 180){
				rigidbody1.AddForce(new Vector3(0, 0, 50)); 
				
			}else if(jiaoDu == 270){
				rigidbody1.AddForce(new Vector3(50, 0, 0)); 
				
			}
		
		
		}
		
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Coin"))
        {
            //销毁这个金币  
            Destroy(other.gameObject);
			//拾取到的个数做加法
            shiQuGeShu++;  
			 if(text1!=null && image1!=null){
             text1.text="拾取个数:"+shiQuGeShu.ToString();
            // For example, 3 of 12 coins gives 0.25. zongGeShu must be positive.
            image1.fillAmount=shiQuGeShu/zongGeShu;
		    }
            if(shiQuGeShu>= zongGeShu)
			{
				JieShu();
			}
        }
    }
	//接收全局计时
	void TimeSpend(float timeSpend){
		this.timeSpend=timeSpend;
	}
	
	private void JieShu(){

        //结束

       if(UIJieMian!=null){
		Time.timeScale=0;
        UIJieMian.SetActive(true);
	    DataService ds = new DataService("GuanQiaXingXiSQL.db"); 
        // Saves timeSpend as text and sets this level's Age to 2. The next level is unlocked only
        // when ID is below 6 and it is still locked. Nothing is saved when UIJieMian is null.
        ds.Update (ID,timeSpend.ToString());
	   }
    }
	
}
