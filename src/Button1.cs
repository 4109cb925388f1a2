/*
 * Unity button handlers that load scenes, close the pause panel, log database rows and revive the
 * player for free or through a rewarded ad. FuHuoCiShu is shared by OnClickFuHuo and the ad reward
 * callback.
 */
using Together;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Button1 : MonoBehaviour {
	private int FuHuoCiShu;//广告复活上限计数
	public GameObject gameObject1;
	private Text text;
	private void Awake()
	{
		// Assigning replaces any earlier handler, so the last Button1 to wake receives every ad
		// reward.
		TGSDK.AdRewardSuccessCallback = OnAdRewardSuccess;

	}
	void Update()
	{
	
	}
	

	public void OnStartGame(string sceneName)//打开选择图场景
	{
		SceneManager.LoadScene(sceneName);
	}
	public void OnClicksql()
	{
		var db = new DataService("GuanQiaXingXiSQL.db");
		db.jianBiao();
		var people = db.GetQuanShuJu();
		ToConsole(people);
	}
	public void OnClickFuHuo()
	{
		// An ad is only offered once FuHuoCiShu reaches 2; the first two revives (or any revive
		// when no ad is ready) are free and bump the count.
		if (TGSDK.CouldShowAd("YOUR_AD_SCENE_ID")&& FuHuoCiShu >=2)
		{
			TGSDK.ShowAd("YOUR_AD_SCENE_ID");	//显示激励视频广告
		}
		else
		{
			FuHuoCiShu++;
			gameObject1.SendMessage("FuHui");
		}
	}
	public GameObject gameObject2;
	public void OnClickGuanBiZhangTingUI()
	{
		Time.timeScale = 1;
		gameObject1.SetActive(false);

	}public void OnClickGuanBiZhangTingUI_DingShi()
	{
		
		gameObject2.SendMessage("kaiShiYouXi");
		// Disabling the button stops repeated clicks from sending kaiShiYouXi again.
		this.GetComponent<Button>().interactable = false;
	}
	static void ToConsole(IEnumerable<GuanqianPerson> people)
	{
		foreach (var person in people)
		{
			ToConsole(person.ToString());
		}
	}
	static void ToConsole(string msg)
	{
		Debug.Log(msg);
	}
	public void OnClickbifang()
	{
		// No revive count check here; if no ad is ready, the click does nothing.
		if (TGSDK.CouldShowAd("YOUR_AD_SCENE_ID"))
		{
			TGSDK.ShowAd("YOUR_AD_SCENE_ID");
		}
	}public void OnAdRewardSuccess(string ret)
	{
		
		gameObject1.SendMessage("FuHui");
		// Setting 1 rather than 0 allows one free revive (count becomes 2) before an ad is
		// required again.
		FuHuoCiShu = 1;
	}
}
