/*
 * Runs the level clock, the start countdown and rewind checkpoints for the sphere. Awake freezes
 * time. kaiShiYouXi unfreezes it and starts a three-second countdown, and the clock resumes when
 * the countdown ends. FixedUpdate shows the clock, sends it by SendMessage to the sphere and to
 * each DaiQianCube found at Start, and records a TimePerson every two clock seconds. FuHui rewinds
 * to an earlier checkpoint and shows the countdown again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//计算游戏时间
public class GetTime : MonoBehaviour
{
	private int hour;
	private int minute;
	private int second;
	//复活时间
	private int time_Fuhuo;
	private float time_FuhuoShiJian;
	GameObject[] obj;

	//游戏对象
	private List<TimePerson> timePerson=new List<TimePerson>();
	public GameObject Sphere;
	//游戏结束显示的UI
	public GameObject UIJieMian;

	//偏离量
	private Vector3 zuoBiao;
	private float timeSpend =0f;
    private float timeSpend_DaoJiShi =0f;

	public Text text_timeSpend;
	//开始游戏倒计时
	public GameObject GameObject_kaiShiYouXi;
	private bool kaiShiYouXi_bool=false;
	//游戏开始时停止时间
    void Awake()
    {
        // At timeScale 0, deltaTime is 0 and FixedUpdate does not run. The clock, the TimeSpend
        // messages and the checkpoints all wait for kaiShiYouXi.
        Time.timeScale=0;
    }
	//初始化时记录的坐标
    void Start()
    {
		zuoBiao = Sphere.transform.position;
		obj = GameObject.FindGameObjectsWithTag("DaiQianCube");
		timePerson.Add(new TimePerson(zuoBiao,time_FuhuoShiJian));
    }
    void Update()
    {
		// The game clock only advances outside the countdown, which is timed by timeSpend_DaoJiShi.
		if(!kaiShiYouXi_bool){
			//记时
			timeSpend += Time.deltaTime;
		}
		if(kaiShiYouXi_bool){
			timeSpend_DaoJiShi +=Time.deltaTime;
			kaiShiYouXi_DaoJiShi(timeSpend_DaoJiShi);
		}
        
    }
    void LateUpdate()
    {
		
    }
	void FixedUpdate(){
		ShiJianUI();
		Sphere.SendMessage("TimeSpend",timeSpend);
		if(obj!=null){
			foreach(GameObject item in obj){
				item.SendMessage("TimeSpend",timeSpend);
			}
		}
		// time_Fuhuo starts at 0, so the first fixed step adds a second entry at time 0. Later
		// entries follow at 2, 4 and 6 s of clock.
		if(time_Fuhuo<=timeSpend){
			time_Fuhuo = time_Fuhuo+2;
			zuoBiao = Sphere.transform.position;
			time_FuhuoShiJian = timeSpend;
			timePerson.Add(new TimePerson(zuoBiao,time_FuhuoShiJian));
		}
	}
	private void ShiJianUI(){
		// Hours are left out of the text: 3700 s gives minute 1 and second 40, shown as 01:40.
		hour = (int)timeSpend/3600;
		minute = ((int)timeSpend - hour * 3600 )/60;
		second = (int)timeSpend - hour * 3600 - minute * 60;
		text_timeSpend.text=string.Format("{0:D2}:{1:D2}",minute,second);
	}
	private void FuHui(){
		
		// With entries at 0, 0, 2, 4 and 6 s, this restores the 2 s entry and removes 4 and 6, so
		// 2 s becomes the newest.
		if(timePerson.Count>=3){
			Sphere.transform.position = timePerson[timePerson.Count-3].zuoBiao;
			timeSpend = timePerson[timePerson.Count-3].time_FuhuoShiJian;
			time_Fuhuo = (int)timeSpend;
			timePerson.RemoveAt(timePerson.Count-2);
			timePerson.RemoveAt(timePerson.Count-1);
			
		}else{
			Sphere.transform.position = timePerson[0].zuoBiao;
			timeSpend = timePerson[0].time_FuhuoShiJian;
		}
			UIJieMian.SetActive(false);
			GameObject_kaiShiYouXi.SetActive(true);
			GameObject_kaiShiYouXi.transform.Find("Text").GetComponent<Text>().text = "3";
		
	}
	//在UI里面的按钮调用倒计时
	private void kaiShiYouXi(){
		// Drag 10 holds the sphere back during the countdown, and the end of the countdown sets it
		// back to 1.
		Sphere.GetComponent<Rigidbody>().drag=10;
		GameObject_kaiShiYouXi.SetActive(true);
		Time.timeScale = 1;
		kaiShiYouXi_bool=true;
	}
	//和上方与链接记时
	private void kaiShiYouXi_DaoJiShi(float timeSpend_DaoJiShi){
		// Truncated seconds drive the display: 1 shows "2", 2 shows "1", 3 ends the countdown.
		// timeSpend_DaoJiShi is cleared so the next countdown starts from 0.
		int i = (int)timeSpend_DaoJiShi;
		Text text = GameObject_kaiShiYouXi.transform.Find("Text").GetComponent<Text>();
		if(i==3){
			Sphere.GetComponent<Rigidbody>().drag=1;
			this.timeSpend_DaoJiShi=0;
			text.text = "0";
			GameObject_kaiShiYouXi.SetActive(false);
			GameObject_kaiShiYouXi.GetComponent<Button>().interactable=true;
			kaiShiYouXi_bool=false;
		
		
		}else if(i==1){
			text.text = "2";
		
		}else if(i==2){
			text.text = "1";
		}	
	}
}
