// The scenes that the scripts load by name, built in code as Unity's scene files would build them:
// the real scripts, with the fields that the Inspector would set. The example and the tests share it.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects of the last built scene in static fields that each Build overwrites; the
/// example and the tests read them back from here.
/// </summary>
public static class Scenes
{
	public static GameObject start, panel, play, ball, clock, countdown, menu, back, revive, camera;
	public static GameObject[] levels = new GameObject[10];

	/// <summary>
	/// Build only adds objects. The previous scene's objects go away only when
	/// SceneManager.LoadScene clears the list, so that call has to come first.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "GuanQiaXuanZhe")
			LevelSelect();
		else if (name.StartsWith("GuanQia"))
			Level(int.Parse(name.Substring(7)));
		else
		{
			new GameObject("ChuShiHua").AddComponent<ChuShiHua>();
			start = MakeButton("Button1").gameObject;
		}
	}

	// Runs frames of 20 ms for that long.
	public static void Play(float seconds)
	{
		// The frame count is Math.Round(seconds / 0.02): 1.1 s runs 55 frames, 0.02 s runs one,
		// and anything under 0.01 s runs none.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Frame(0.02f);
	}

	static Button1 MakeButton(string name)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<Button>();
		return button.AddComponent<Button1>();
	}

	static void LevelSelect()
	{
		new GameObject("GuanQiaXuanZhe_ShuJU").AddComponent<GuanQiaXuanZhe_ShuJU>();
		panel = new GameObject("Panel");
		panel.SetActive(false);
		play = new GameObject("Button2");
		play.AddComponent<Button2>();
		for (int i = 0; i < levels.Length; i++)
		{
			// The row index stands after five characters of the name.
			levels[i] = new GameObject("Level" + i) { tag = "GuanQiaXuanZhe" };
			levels[i].AddComponent<Image>().sprite = new Sprite();
			levels[i].AddComponent<Button>();
			GuanqiaXuanZhe_main level = levels[i].AddComponent<GuanqiaXuanZhe_main>();
			level.diJiGe = i;
			level.obj1 = panel;
			level.butten = play;
			level.imag = new Sprite();
		}
	}

	static void Level(int id)
	{
		menu = new GameObject("UIJieMian");
		// The menu starts hidden. The tests treat its showing as the end of play, whether that
		// comes from the last coin, a fall or the back key.
		menu.SetActive(false);
		countdown = new GameObject("KaiShiYouXi");
		countdown.AddComponent<Button>();
		GameObject countdownText = new GameObject("Text");
		countdownText.AddComponent<Text>().text = "3";
		// Parenting the label lets countdown.transform.Find("Text") reach it.
		countdownText.transform.SetParent(countdown.transform);

		ball = new GameObject("Sphere");
		ball.AddComponent<Rigidbody>();
		sphereScript sphere = ball.AddComponent<sphereScript>();
		sphere.ID = id;
		sphere.beishu = 2;
		// zongGeShu matches the three coins made below; the tests expect each coin to add 1/3 to
		// image1.fillAmount.
		sphere.zongGeShu = 3;
		sphere.text1 = new GameObject("ShiQuGeShu").AddComponent<Text>();
		sphere.image1 = new GameObject("JinDuTiao").AddComponent<Image>();
		sphere.UIJieMian = menu;
		sphere.kaiShiYouXi2 = countdown;
		YouXiZhong fall = ball.AddComponent<YouXiZhong>();
		fall.UIJieMian = menu;
		fall.Image_kaiSiYouXiDaoJiShi = countdown;

		for (int i = 1; i <= 3; i++)
		{
			GameObject coin = new GameObject("Coin" + i) { tag = "Coin" };
			// Coins sit at x = 2, 4 and 6 on z = 0, the ball's starting row, so a ball rolling
			// right from the origin meets each one in turn.
			coin.transform.position = new Vector3(2 * i, 0, 0);
			coin.AddComponent<Collider>();
			coin.AddComponent<CoinScript>().rot = new Vector3(0, 3, 0);
		}
		GameObject cube = new GameObject("Cube") { tag = "DaiQianCube" };
		cube.transform.position = new Vector3(4, 0, 3);
		MapDongTai obstacle = cube.AddComponent<MapDongTai>();
		obstacle.weiZhiZong = new Vector3(0, 0, 2);
		obstacle.YunDongSuDuBeiSu = 1;

		camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 10, -6);
		SCamera follow = camera.AddComponent<SCamera>();
		follow.sphere = ball;
		follow.UIJieMian = menu;

		clock = new GameObject("GetTime");
		GetTime time = clock.AddComponent<GetTime>();
		time.Sphere = ball;
		time.UIJieMian = menu;
		time.GameObject_kaiShiYouXi = countdown;
		time.text_timeSpend = new GameObject("ShiJian").AddComponent<Text>();

		countdown.AddComponent<Button1>().gameObject2 = clock;
		back = MakeButton("FanHui").gameObject;
		// The revive button wakes last, so the ad reward reaches it.
		Button1 reviveButton = MakeButton("FuHuo");
		reviveButton.gameObject1 = clock;
		revive = reviveButton.gameObject;
	}
}
