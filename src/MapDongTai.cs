/*
 * Moves an obstacle by a sine of the game clock that GetTime sends through TimeSpend, so it pauses
 * and rewinds with that clock. Only the first nonzero axis of weiZhiZong is used, checked in the
 * order z, x, y.
 */
using UnityEngine;
//障碍物动态运动
public class MapDongTai : MonoBehaviour{



	//障碍物坐标
	private Vector3 weiZhiYuan;
	//障碍物当前坐标
	private Vector3 weiZhiThis;
	//运动方向
	public Vector3 weiZhiZong;
	//记录的全局计时
	private float timeSpend;
	public float YunDongSuDuBeiSu;
	void Start(){
		weiZhiYuan = transform.position;
	}
	void Update(){
		if (weiZhiZong.z !=0){
		Z_yidong(timeSpend);
		}else if(weiZhiZong.x !=0){
			X_yidong(timeSpend);
		}else if(weiZhiZong.y !=0){
			Y_XuanZuan(timeSpend);
		}

	}
	private void TimeSpend(float timeSpend){
		this.timeSpend=timeSpend;
	}
	//z轴运动
	private void Z_yidong(float timeSpend){
		// With weiZhiZong.z 3, YunDongSuDuBeiSu 1 and a clock of 1.57 s, sin is about 1, so z sits
		// 3 past the start.
		transform.position=new Vector3(weiZhiYuan.x,weiZhiYuan.y,weiZhiYuan.z+weiZhiZong.z*Mathf.Sin(timeSpend*YunDongSuDuBeiSu));	
	}
	//x轴运动
	private void X_yidong(float timeSpend){
		transform.position=new Vector3(weiZhiYuan.x+weiZhiZong.x*Mathf.Sin(timeSpend*YunDongSuDuBeiSu),weiZhiYuan.y,weiZhiYuan.z);	
	}	
	//Y轴旋转
	private void Y_XuanZuan(float timeSpend){
		transform.Rotate(0,weiZhiZong.y*Mathf.Sin(timeSpend*YunDongSuDuBeiSu),0);
	}
}
