// The Unity host's part: it builds each scene that the scripts load, runs the frames, feeds the
// input, tells the ball which coin it touches, and prints what a player would see.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays one scripted session: the start scene, level select, level 1 and its countdown, then a
// roll to the right until the menu appears, then back to level select. After each button call that
// changes scene, Load(SceneManager.loadedScene) builds the scene just named. This is needed
// because SceneManager.LoadScene only clears the objects and records the name.
Load("Start");
Scenes.start.GetComponent<Button1>().OnStartGame("GuanQiaXuanZhe");
Load(SceneManager.loadedScene);
Scenes.levels[0].GetComponent<GuanqiaXuanZhe_main>().OnClick();
Console.WriteLine("level 1 chosen, start panel shown: " + Scenes.panel.activeSelf);
Scenes.play.GetComponent<Button2>().OnStartGame();
Load(SceneManager.loadedScene);

sphereScript sphere = Scenes.ball.GetComponent<sphereScript>();
Text clock = Scenes.clock.GetComponent<GetTime>().text_timeSpend;
Text countdown = Scenes.countdown.transform.Find("Text").GetComponent<Text>();
Scenes.countdown.GetComponent<Button1>().OnClickGuanBiZhangTingUI_DingShi();
// Steps 20 ms frames until the countdown object hides, and prints its text only when the text
// changes.
for (string shown = null; Scenes.countdown.activeSelf; Scenes.Play(0.02f))
	if (countdown.text != shown)
		Console.WriteLine("countdown: " + (shown = countdown.text));

Console.WriteLine("rolling right");
Input.axes["Horizontal"] = 1;
while (!Scenes.menu.activeSelf)
{
	Scenes.Play(0.02f);
	Vector3 ball = Scenes.ball.transform.position;
	// With no physics engine, a coin counts as touched when it lies within 1 unit of the ball on
	// both x and z; y is not checked.
	foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin"))
		if (Math.Abs(coin.transform.position.x - ball.x) < 1 && Math.Abs(coin.transform.position.z - ball.z) < 1)
		{
			Scenes.ball.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
			Console.WriteLine("clock " + clock.text + ", ball at " + ball + ", " + sphere.text1.text + ", progress " + sphere.image1.fillAmount.ToString("F2"));
		}
}
Console.WriteLine("level finished: menu shown, time scale " + Time.timeScale);
Scenes.back.GetComponent<Button1>().OnStartGame("GuanQiaXuanZhe");
Load(SceneManager.loadedScene);

static void Load(string scene)
{
	Console.WriteLine("== scene " + scene);
	Scenes.Build(scene);
	Scenes.Play(0.02f);
	if (scene == "GuanQiaXuanZhe")
		for (int i = 0; i < Scenes.levels.Length; i++)
			Console.WriteLine("level " + (i + 1) + ": " + (Scenes.levels[i].GetComponent<Button>().interactable ? "open" : "locked"));
}
