/*
 * Drives the game through Example's scene with clicks and waits, then checks which panels are
 * shown, the texts, the camera's sounds and the disc copies below "Target Set". Every test begins
 * with Example.Load, which clears and rebuilds the engine's single object list. Waits are counted
 * in 0.02-second frames, so Wait(1.1f) runs 55 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// one class, so that the tests, which share the engine's one scene, run one after another
public class GameTests
{
	// panels and texts below "UI", shown or hidden
	static GameObject Panel(string name) => GameObject.Find("UI").transform.FindChild(name).gameObject;
	/// <summary>
	/// FindChild looks only at direct children, so each text must sit straight below its panel.
	/// </summary>
	static string Text(string panel, string name) => Panel(panel).transform.FindChild(name).gameObject.GetComponent<GUIText>().text;
	static AudioSource[] Sounds() => GameObject.Find("Main Camera").GetComponents<AudioSource>();
	/// <summary>
	/// Only active objects count.
	/// </summary>
	static Transform[] Discs() => Object.FindObjectsOfType<Transform>().Where(t => t.parent?.gameObject.name == "Target Set").ToArray();

	static void AssertShown(string shown)
	{
		foreach (string panel in new[] { "StartUI", "GameUI", "EndUI" })
			Assert.Equal(panel == shown, Panel(panel).activeSelf);
	}

	static Vector3 ShootDisc()
	{
		// The template pieces lie below the inactive "Templates", so this finds a piece in play
		// and throws if there is none.
		Vector3 piece = Object.FindObjectsOfType<Collider>().First(c => c.tag == "Target").transform.position;
		Example.Click(piece.x, piece.y);
		return piece;
	}

	[Fact]
	public void StartScreenShowsOnLoad()
	{
		Example.Load();
		AssertShown("StartUI");
		Assert.False(Sounds()[0].isPlaying);
		Example.Wait(2);
		Assert.Empty(Discs());
	}

	[Fact]
	public void StartButtonBeginsRoundWithDiscWaves()
	{
		Example.Load();
		// The click hits the Start collider at the origin, which has radius 1.
		Example.Click(0, 0);
		AssertShown("GameUI");
		Assert.True(Sounds()[0].isPlaying);
		Example.Wait(1.1f);
		Transform[] wave = Discs();
		Assert.InRange(wave.Length, 3, 6);
		Example.Wait(3);
		Assert.Empty(wave.Intersect(Object.FindObjectsOfType<Transform>()));
	}

	[Fact]
	public void ShotsAimScoreHitsAndTakeBackMisses()
	{
		Example.Load();
		Example.Click(0, 0);
		Example.Wait(1.1f);
		Vector3 piece = ShootDisc();
		Transform gun = GameObject.Find("hand and gun").transform;
		LineRenderer line = gun.FindChild("Pointer").gameObject.GetComponent<LineRenderer>();
		Vector3 point = line.GetPosition(1);
		// Only x and y are compared, because a ray through the centre meets the sphere's near
		// surface at z = piece.z - 0.3.
		Assert.Equal((piece.x, piece.y), (point.x, point.y));
		Assert.Equal(gun.FindChild("Pointer").position, line.GetPosition(0));
		Assert.Equal((point - gun.position).normalized, gun.forward);
		Assert.True(Sounds()[1].isPlaying && Sounds()[2].isPlaying);
		Assert.Equal("Score: 1", Text("GameUI", "GameScore"));
		Transform disc = Assert.Single(Discs(), d => d.gameObject.GetComponent<Rigidbody>() != null);
		Assert.All(disc.GetComponentsInChildren<Transform>(), t => Assert.NotNull(t.gameObject.GetComponent<Rigidbody>()));
		// The ray from (-20, -20, -10) along +z still meets Scenery's sphere (centre z 100, radius
		// 80) about 35 units out, so the shot lands on scenery rather than a disc.
		Example.Click(-20, -20);
		Assert.Equal("Score: 0", Text("GameUI", "GameScore"));
		Example.Click(-20, -20);
		Assert.Equal("Score: 0", Text("GameUI", "GameScore"));
		Example.Wait(3);
		Assert.DoesNotContain(disc, Object.FindObjectsOfType<Transform>());
	}

	[Fact]
	public void RoundEndShowsFinalAndHighestScore()
	{
		Example.Load();
		Example.Click(0, 0);
		Example.Wait(1.1f);
		ShootDisc();
		// Added to the earlier 1.1 s, this runs past the 20-second round that the last test's
		// clock implies (19 left after 1 s).
		Example.Wait(19);
		AssertShown("EndUI");
		Assert.Equal("Final Score: 1", Text("EndUI", "GameFinalScore"));
		Assert.Equal("New Bee!!!", Text("EndUI", "GameHighestScore"));
		Assert.Equal("Score: 0", Text("GameUI", "GameScore"));
		Example.Wait(3);
		Assert.Empty(Discs());
		Example.Click(0, 0);
		// The first click hits Restart and the second hits Start, both at the origin, because only
		// the shown panel's collider is active.
		Example.Click(0, 0);
		Example.Wait(20);
		Assert.Equal("Final Score: 0", Text("EndUI", "GameFinalScore"));
		Assert.Equal("Highest Record: 1", Text("EndUI", "GameHighestScore"));
	}

	[Fact]
	public void RestartButtonBringsStartScreenBack()
	{
		Example.Load();
		Example.Click(0, 0);
		Example.Wait(20);
		Example.Click(0, 0);
		AssertShown("StartUI");
		Assert.False(Sounds()[0].isPlaying);
	}

	[Fact]
	public void TimeStartRunsTheClock()
	{
		Example.Load();
		GameObject.Find("UI").GetComponent<UIManager>().TimeStart();
		Example.Wait(1);
		// Index 2 takes the third space-separated word of the text.
		Assert.InRange(float.Parse(Text("GameUI", "GameTime").Split(' ')[2]), 18.9f, 19.1f);
	}
}
