/*
 * xUnit tests drive the game's scripts through the same Scenes builder and UnityEngine classes as
 * the example. They then check scene objects, UI text, Time.timeScale, ball positions and the
 * level database rows. GameTest resets the shared static state before each test. Its Load clears
 * the old scene, builds the new one and runs one frame so Awake and Start fire.
 */
using System;
using System.IO;
using System.Linq;
using Together;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in holds static state (time, input, objects), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new install: its own persistentDataPath, no objects, no input and no ad SDK.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Undoes what an earlier test may leave: LoadScene("") empties the object list, timeScale
	/// returns to 1, and the axes, gyroscope support and SDK flags go back to off. The fresh
	/// temporary folder makes each test a first launch.
	/// </summary>
	protected GameTest()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.platform = RuntimePlatform.Android;
		SceneManager.LoadScene("");
		Time.timeScale = 1;
		Input.axes.Clear();
		SystemInfo.supportsGyroscope = false;
		TGSDK.initialized = TGSDK.preloaded = false;
	}

	public void Dispose()
	{
		Directory.Delete(Application.persistentDataPath, true);
	}

	protected static DataService Db { get { return new DataService("GuanQiaXingXiSQL.db"); } }
	protected static Vector3 Ball { get { return Scenes.ball.transform.position; } }
	protected static Text Clock { get { return Scenes.clock.GetComponent<GetTime>().text_timeSpend; } }

	/// <summary>
	/// Unlike the example's Load, this calls LoadScene first, so the old scene's objects are gone
	/// before Build adds the new ones.
	/// </summary>
	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Scenes.Build(scene);
		Scenes.Play(0.02f);
	}

	// Level 1 of a launched game, with its countdown run out.
	protected static void StartLevel()
	{
		Load("Start");
		Load("GuanQia1");
		// Pressing the countdown button starts the countdown, and the loop steps frames until the
		// countdown object hides, about 3 s later.
		Scenes.countdown.GetComponent<Button1>().OnClickGuanBiZhangTingUI_DingShi();
		while (Scenes.countdown.activeSelf)
			Scenes.Play(0.02f);
	}

	protected static void PickCoins()
	{
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin"))
			Scenes.ball.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void First_launch_seeds_ten_levels_once()
	{
		Load("Start");
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "GuanQiaXingXiSQL.db")));
		// A launch seeds one row per level, the first with Age 1 and the rest with 0.
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Db.GetQuanShuJu().Select(p => p.Age));
		Db.Update(1, "9");
		Load("Start");
		// After Update(1, "9"), a second launch shows 2, 1, 0, so the update is kept and the rows
		// are not reseeded.
		Assert.Equal(new[] { 2, 1, 0 }, Db.GetQuanShuJu().Take(3).Select(p => p.Age));
	}

	[Fact]
	public void Level_select_locks_closed_levels_and_opens_the_next_once_one_is_finished()
	{
		Load("Start");
		Load("GuanQiaXuanZhe");
		Assert.Equal(new[] { true, false, false }, Scenes.levels.Take(3).Select(l => l.GetComponent<Button>().interactable));
		// The open level keeps its own Image sprite, while a locked level shows imag.
		Assert.NotSame(Scenes.levels[0].GetComponent<GuanqiaXuanZhe_main>().imag, Scenes.levels[0].GetComponent<Image>().sprite);
		Assert.Same(Scenes.levels[1].GetComponent<GuanqiaXuanZhe_main>().imag, Scenes.levels[1].GetComponent<Image>().sprite);
		Load("GuanQia1");
		// Picking every coin finishes level 1 even though the countdown never ran, and reloading
		// level select then opens level 2.
		PickCoins();
		Load("GuanQiaXuanZhe");
		Assert.Equal(new[] { true, true, false }, Scenes.levels.Take(3).Select(l => l.GetComponent<Button>().interactable));
	}

	[Fact]
	public void Choosing_a_level_shows_its_panel_and_the_buttons_load_scenes_by_name()
	{
		Load("Start");
		Load("GuanQiaXuanZhe");
		Scenes.levels[2].GetComponent<GuanqiaXuanZhe_main>().OnClick();
		Assert.True(Scenes.panel.activeSelf);
		Scenes.play.GetComponent<Button2>().OnStartGame();
		Assert.Equal("GuanQia3", SceneManager.loadedScene);
		// A hand-made Button1 is enough, because only the recorded scene name is checked, not a
		// built scene.
		new GameObject("Button1").AddComponent<Button1>().OnStartGame("GuanQiaXuanZhe");
		Assert.Equal("GuanQiaXuanZhe", SceneManager.loadedScene);
		new GameObject("Button").AddComponent<Button_guanQiaXuanZHe>().OnStartGame("GuanQia2");
		Assert.Equal("GuanQia2", SceneManager.loadedScene);
	}

	[Fact]
	public void Ad_buttons_show_an_ad_only_when_one_is_ready()
	{
		GuangGao guangGao = new GameObject("GuangGao").AddComponent<GuangGao>();
		Button1 button = new GameObject("Button1").AddComponent<Button1>();
		Scenes.Play(0.02f);
		int ads = 0;
		TGSDK.AdRewardSuccessCallback = scene => ads++;
		guangGao.bifang();
		button.OnClickbifang();
		Assert.Equal(0, ads);
		// Before any SDK setup neither ad call plays an ad; after one frame with ChuShiHua awake,
		// each call plays one, giving 2.
		new GameObject("ChuShiHua").AddComponent<ChuShiHua>();
		Scenes.Play(0.02f);
		guangGao.bifang();
		button.OnClickbifang();
		Assert.Equal(2, ads);
	}

	[Fact]
	public void Debug_button_reseeds_the_levels_and_logs_them()
	{
		Load("Start");
		Db.Update(1, "9");
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		new GameObject("Button1").AddComponent<Button1>().OnClicksql();
		Console.SetOut(console);
		// The expected log has one "[Person: Id=" line per level row, ten in all.
		Assert.Equal(10, log.ToString().Split('\n').Count(line => line.StartsWith("[Person: Id=")));
		Assert.Equal(new[] { 1, 0 }, Db.GetQuanShuJu().Take(2).Select(p => p.Age));
	}

	[Fact]
	public void IconPreview_makes_an_icon_child_for_each_sprite()
	{
		GameObject preview = new GameObject("IconPreview");
		Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
		preview.AddComponent<IconPreview>().icons = sprites;
		Scenes.Play(0.02f);
		for (int i = 0; i < 3; i++)
			Assert.Same(sprites[i], preview.transform.Find("icon" + i).GetComponent<Image>().sprite);
	}

	[Fact]
	public void DataService_keeps_people_and_level_rows()
	{
		DataService db = Db;
		db.CreateDB();
		Assert.Equal(4, db.GetPersons().Count());
		Assert.Equal("Marco", Assert.Single(db.GetPersonsNamedMarco()).Name);
		db.CreatePerson();
		Assert.Equal("Mnemonic", db.GetJohnny().Surname);
		db.CreateDB(new GuanqianPerson { ShiJian = "", Age = 1 });
		int id = Assert.Single(db.GetQuanShuJu()).Id;
		// Reusing the Id read back makes TianJIaShuJu replace that row, so a single row remains
		// and it holds the new ShiJian.
		db.TianJIaShuJu(new GuanqianPerson { Id = id, ShiJian = "4.5", Age = 2 });
		Assert.Equal("4.5", Assert.Single(db.GetQuanShuJu()).ShiJian);
	}
}

public class LevelTests : GameTest
{
	[Fact]
	public void Countdown_holds_the_ball_and_the_clock_for_three_seconds()
	{
		Load("GuanQia1");
		Text text = Scenes.countdown.transform.Find("Text").GetComponent<Text>();
		Button button = Scenes.countdown.GetComponent<Button>();
		Rigidbody body = Scenes.ball.GetComponent<Rigidbody>();
		// A freshly built level has time stopped until the countdown button is pressed.
		Assert.Equal(0, Time.timeScale);
		Scenes.countdown.GetComponent<Button1>().OnClickGuanBiZhangTingUI_DingShi();
		Assert.False(button.interactable);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(10, body.drag);
		// The 1.1 s run passes the one-second mark. The label then steps 3, 2, 1 one second apart
		// while the clock stays at 00:00, and the drag goes from 10 back to 1 at the end.
		Scenes.Play(1.1f);
		Assert.Equal("2", text.text);
		Scenes.Play(1);
		Assert.Equal("1", text.text);
		Assert.Equal("00:00", Clock.text);
		Scenes.Play(1);
		Assert.False(Scenes.countdown.activeSelf);
		Assert.True(button.interactable);
		Assert.Equal(1, body.drag);
	}

	[Fact]
	public void Clock_shows_minutes_and_seconds_and_moves_the_obstacles()
	{
		StartLevel();
		Scenes.Play(65.5f);
		Assert.Equal("01:05", Clock.text);
		// 65.5 s after the countdown the clock reads 01:05. The cube, built at z = 3 with
		// weiZhiZong.z = 2, is expected to be within 0.1 of 3 + 2 sin(65.5).
		double z = 3 + 2 * Math.Sin(65.5);
		Assert.InRange(GameObject.FindGameObjectsWithTag("DaiQianCube")[0].transform.position.z, z - 0.1, z + 0.1);
	}

	[Fact]
	public void Keys_push_the_ball_once_the_countdown_is_over()
	{
		Load("GuanQia1");
		Input.axes["Horizontal"] = 1;
		Scenes.countdown.GetComponent<Button1>().OnClickGuanBiZhangTingUI_DingShi();
		// Two seconds into the countdown the held axis has not moved the ball; at 3.5 s, past the
		// 3 s countdown, it has.
		Scenes.Play(2);
		Assert.Equal(0, Ball.x);
		Scenes.Play(1.5f);
		Assert.True(Ball.x > 0);
	}

	[Fact]
	public void Tilt_pushes_the_ball_from_the_acceleration_read_at_awake()
	{
		SystemInfo.supportsGyroscope = true;
		// The acceleration read at awake is the baseline. While it is unchanged the ball stays
		// put; raising x by 0.2 pushes the ball along +x, and z stays 0 even with the Vertical
		// axis held.
		Input.acceleration = new Vector3(0.1f, 0.2f, 0);
		Input.axes["Vertical"] = 1;
		StartLevel();
		Assert.True(Input.gyro.enabled);
		Scenes.Play(1);
		Assert.Equal(new Vector3(), Ball);
		Input.acceleration = new Vector3(0.3f, 0.2f, 0);
		Scenes.Play(1);
		Assert.True(Ball.x > 0);
		Assert.Equal(0, Ball.z);
	}

	[Fact]
	public void A_wall_turned_90_pushes_the_ball_toward_minus_x()
	{
		StartLevel();
		GameObject wall = new GameObject("Wall") { tag = "JiaLi" };
		wall.transform.eulerAngles = new Vector3(0, 90, 0);
		// With no physics engine the collision is sent by hand. A JiaLi wall turned 90 degrees on
		// y is expected to push the ball toward -x only.
		Scenes.ball.SendMessage("OnCollisionStay", new Collision(wall));
		Scenes.Play(0.02f);
		Assert.True(Ball.x < 0);
		Assert.Equal(0, Ball.z);
		// A wall at 0 whose angle reads back a hair under 360 pushes toward minus z.
		wall.transform.eulerAngles = new Vector3(0, 359.99997f, 0);
		Scenes.ball.SendMessage("OnCollisionStay", new Collision(wall));
		Scenes.Play(0.02f);
		Assert.True(Ball.z < 0);
	}

	[Fact]
	public void Coins_fill_the_bar_and_the_last_saves_the_time_and_opens_the_next_level()
	{
		StartLevel();
		// Three seconds of play pass before the coins, so the saved time falls between 2.95 and
		// 3.05.
		Scenes.Play(3);
		sphereScript sphere = Scenes.ball.GetComponent<sphereScript>();
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		Scenes.ball.SendMessage("OnTriggerEnter", coins[0].GetComponent<Collider>());
		Assert.Equal("拾取个数:1", sphere.text1.text);
		// One coin out of zongGeShu 3 fills a third of the bar and takes that coin out of the tag
		// search.
		Assert.Equal(1 / 3f, sphere.image1.fillAmount);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Coin").Length);
		Assert.False(Scenes.menu.activeSelf);
		PickCoins();
		Assert.Equal("拾取个数:3", sphere.text1.text);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Scenes.menu.activeSelf);
		GuanqianPerson[] rows = Db.GetQuanShuJu().ToArray();
		Assert.Equal(new[] { 2, 1, 0 }, rows.Take(3).Select(p => p.Age));
		Assert.InRange(float.Parse(rows[0].ShiJian), 2.95f, 3.05f);
		// Replaying level 1 after level 2 is finished keeps level 2's record.
		Db.Update(2, "7");
		StartLevel();
		PickCoins();
		Assert.Equal(new[] { 2, 2, 1 }, Db.GetQuanShuJu().Take(3).Select(p => p.Age));
		Assert.Equal("7", Db.GetQuanShuJu().ElementAt(1).ShiJian);
	}

	[Fact]
	public void Obstacles_turn_on_y_alone_and_coins_spin_by_rot_each_frame()
	{
		StartLevel();
		Transform cube = GameObject.FindGameObjectsWithTag("DaiQianCube")[0].transform;
		Transform coin = GameObject.FindGameObjectsWithTag("Coin")[0].transform;
		// With weiZhiZong set only on y, the cube turns but keeps its place. The coin's rot of 3
		// on y, over 50 frames of 20 ms, adds 150.
		cube.GetComponent<MapDongTai>().weiZhiZong = new Vector3(0, 5, 0);
		Vector3 position = cube.position;
		float spin = coin.eulerAngles.y;
		Scenes.Play(1);
		Assert.True(cube.eulerAngles.y > 0);
		Assert.Equal(position, cube.position);
		Assert.Equal(spin + 50 * 3, coin.eulerAngles.y, 3);
	}

	[Fact]
	public void Camera_follows_the_ball_and_the_back_key_opens_the_menu_on_Android_only()
	{
		StartLevel();
		// The offset is taken after the countdown, and the camera is expected to keep it exactly
		// after a second of rolling.
		Vector3 offset = Scenes.camera.transform.position - Ball;
		Input.axes["Horizontal"] = 1;
		Scenes.Play(1);
		Assert.Equal(Ball + offset, Scenes.camera.transform.position);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.keysDown.Add(KeyCode.Escape);
		Scenes.Play(0.02f);
		Assert.False(Scenes.menu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Application.platform = RuntimePlatform.Android;
		// Engine.Frame clears keysDown after every frame, so Escape has to be added again for the
		// Android case.
		Input.keysDown.Add(KeyCode.Escape);
		Scenes.Play(0.02f);
		Assert.True(Scenes.menu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Button1 resume = new GameObject("JiXu").AddComponent<Button1>();
		resume.gameObject1 = Scenes.menu;
		resume.OnClickGuanBiZhangTingUI();
		Assert.Equal(1, Time.timeScale);
		Assert.False(Scenes.menu.activeSelf);
	}

	[Fact]
	public void Falling_below_SiWangGao_opens_the_menu()
	{
		StartLevel();
		// This is set false first so the test can see the fall make the countdown button
		// interactable again.
		Scenes.countdown.GetComponent<Button>().interactable = false;
		// At y = -11 the ball counts as fallen, and one frame is enough to stop time and show the
		// menu.
		Scenes.ball.transform.position = new Vector3(0, -11, 0);
		Scenes.Play(0.02f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Scenes.menu.activeSelf);
		Assert.True(Scenes.countdown.GetComponent<Button>().interactable);
	}

	[Fact]
	public void Revive_rewinds_twice_for_free_then_behind_an_ad()
	{
		StartLevel();
		// The ball stands at x = 1, 2 and 3 when the snapshots of 2, 4 and 6 s are taken.
		Scenes.Play(1);
		for (int x = 1; x <= 3; x++)
		{
			Scenes.ball.transform.position = new Vector3(x, 0, 0);
			Scenes.Play(2);
		}
		int ads = 0;
		Action<string> reward = TGSDK.AdRewardSuccessCallback;
		// Wraps the callback already installed, so each ad is counted and its reward still reaches
		// the game.
		TGSDK.AdRewardSuccessCallback = scene => { ads++; reward(scene); };

		// The first revive is free and rewinds the ball to x = 1, restarting the countdown at "3".
		// Once that countdown is dismissed, the clock reads 00:02.
		Assert.Equal(1, Revive());
		Assert.True(Scenes.countdown.activeSelf);
		Assert.Equal("3", Scenes.countdown.transform.Find("Text").GetComponent<Text>().text);
		Scenes.countdown.GetComponent<Button1>().OnClickGuanBiZhangTingUI_DingShi();
		Scenes.Play(0.02f);
		Assert.Equal("00:02", Clock.text);
		// Later revives rewind to x = 0. The second revive is free; the third and fifth each play
		// one ad, and the fourth and sixth play none. With no ad preloaded, the seventh still
		// rewinds but plays no ad.
		Assert.Equal(0, Revive());
		Assert.Equal(0, ads);
		Assert.Equal(0, Revive());
		Assert.Equal(1, ads);
		Assert.Equal(0, Revive());
		Assert.Equal(1, ads);
		Assert.Equal(0, Revive());
		Assert.Equal(2, ads);
		Assert.Equal(0, Revive());
		TGSDK.preloaded = false;
		Assert.Equal(0, Revive());
		Assert.Equal(2, ads);
	}

	// Falls, clicks revive, and gives the x the ball is rewound to.
	static float Revive()
	{
		// x = 9 matches no snapshot, so the returned x shows where the rewind put the ball.
		Scenes.ball.transform.position = new Vector3(9, -11, 0);
		Scenes.Play(0.02f);
		Assert.True(Scenes.menu.activeSelf);
		Scenes.revive.GetComponent<Button1>().OnClickFuHuo();
		Assert.False(Scenes.menu.activeSelf);
		return Ball.x;
	}
}
