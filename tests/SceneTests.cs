/*
 * Runs the torch, skidmark and falling-wood scenes and checks the light's blinking, the lamp's
 * heading, the mesh that the skidmark script builds, and the log count and removal after ground
 * contacts. Frames run either straight from Host.Frame or through the example's commands, each
 * frame moving scene time by 1/60 s.
 */
using UnityEngine;
using Xunit;

public class TorchTests
{
	[Fact]
	public void BlinkLightFindsTheTorchAndFlipsItEveryFrame()
	{
		Scene.Start("torch");
		Light torch = GameObject.Find("Torch").GetComponent<Light>();
		// Scene.Start has already run one frame, and the torch is off after it; each further frame
		// flips it.
		Assert.False(torch.enabled);
		Host.Frame();
		Assert.True(torch.enabled);
		Host.Frame();
		Assert.False(torch.enabled);
	}

	[Fact]
	public void LampFacesTheCamerasForwardKeptLevel()
	{
		Scene.Start("torch");
		// The camera looks along (1, -1, 0), 45 degrees down, and the lamp keeps only the level
		// heading (1, 0, 0).
		Scene.Run("camera 1 -1 0");
		Vector3 forward = GameObject.Find("Lamp").transform.forward;
		Assert.Equal("(1.00, 0.00, 0.00)", forward.ToString());
	}
}

public class SkidmarksTests
{
	static Skidmarks Start()
	{
		Scene.Start("skid");
		return GameObject.Find("Skidmarks").GetComponent<Skidmarks>();
	}

	static Mesh Mesh()
	{
		return GameObject.Find("Skidmarks").GetComponent<MeshFilter>().mesh;
	}

	static Vector3 Up = new Vector3(0, 1, 0);

	[Fact]
	public void LinkedMarksReturnRunningIndexesAndMakeAQuadPerLink()
	{
		Skidmarks skidmarks = Start();
		Assert.Equal(0, skidmarks.AddSkidMark(new Vector3(0, 0, 0), Up, 1, 0.4f, -1));
		Assert.Equal(1, skidmarks.AddSkidMark(new Vector3(0, 0, 1), Up, 1, 0.4f, 0));
		Host.Frame();
		// The mesh only changes after a frame: two linked marks give one quad of 4 vertices and 2
		// triangles.
		Assert.Equal(4, Mesh().vertices.Length);
		Assert.Equal(new[] { 0, 2, 1, 2, 3, 1 }, Mesh().triangles);
		Assert.Equal(2, skidmarks.AddSkidMark(new Vector3(0, 0, 2), Up, 1, 0.4f, 1));
		Host.Frame();
		Assert.Equal(8, Mesh().vertices.Length);
		Assert.Equal(12, Mesh().triangles.Length);
	}

	[Fact]
	public void NegativeIntensityAddsNothing()
	{
		Skidmarks skidmarks = Start();
		skidmarks.AddSkidMark(new Vector3(0, 0, 0), Up, 1, 0.4f, -1);
		// A negative intensity returns -1 and uses no slot, so the next mark still gets index 1.
		Assert.Equal(-1, skidmarks.AddSkidMark(new Vector3(0, 0, 1), Up, -0.5f, 0.4f, 0));
		Host.Frame();
		Assert.Empty(Mesh().vertices);
		Assert.Equal(1, skidmarks.AddSkidMark(new Vector3(0, 0, 1), Up, 1, 0.4f, 0));
	}

	// 1100 linked marks in a 1024 buffer: marks 1024 on overwrite the oldest slots, links from a mark
	// at or before 76 (1100 - 1024) are dropped, and alpha fades from the newest to the oldest.
	[Fact]
	public void BufferWrapsAndOlderLinksFade()
	{
		Skidmarks skidmarks = Start();
		int last = -1;
		for (int i = 0; i < 1100; i++)
		{
			last = skidmarks.AddSkidMark(new Vector3(0, 0, i), Up, 0.5f, 0.4f, last);
		}
		Host.Frame();
		Color[] colors = Mesh().colors;
		// 1099 links minus the 77 from marks 0 to 76 leaves 1022 quads of 4 vertices each.
		Assert.Equal(1022 * 4, colors.Length);
		Assert.Equal(0.5f, colors[0].a);
		Assert.Equal(0.5f / 512, colors[76 * 4].a, 5);
		Assert.Equal(0.25f, colors[(76 + 256 - 1) * 4 + 2].a, 5);
		// Slot 0 now holds mark 1024, so the first quad's third vertex lies at z 1024, half the
		// 0.4 width to the side and 0.02 above it.
		Assert.Equal(new Vector3(-0.2f, 0.02f, 1024).ToString(), Mesh().vertices[2].ToString());
	}
}

public class WoodTests
{
	[Theory]
	[InlineData("Log")]
	[InlineData("Log1")]
	public void GroundContactCountsDownOnceAndRemovesTheLogAfterAFifthOfASecond(string log)
	{
		Scene.Start("wood");
		Scene.Run("hit " + log + " ground", "frames 10");
		// "hit" runs its own frame, so 11 frames, about 0.18 s, pass before this check and 14,
		// about 0.23 s, before the next; the count and the removal both wait past a fifth of a
		// second.
		Assert.Equal(2, Controller.woodfall);
		Assert.NotNull(GameObject.Find(log));
		Scene.Run("frames 3");
		Assert.Equal(1, Controller.woodfall);
		Assert.Null(GameObject.Find(log));
	}

	[Fact]
	public void OtherTagsAndASecondGroundContactAreIgnored()
	{
		Scene.Start("wood");
		Scene.Run("hit Log Untagged", "frames 20");
		Assert.Equal(2, Controller.woodfall);
		Assert.NotNull(GameObject.Find("Log"));
		// Two contacts in one physics step: both reach the coroutine before the log is gone.
		Host.Collide(GameObject.Find("Log"), GameObject.Find("Ground"));
		Host.Collide(GameObject.Find("Log"), GameObject.Find("Ground"));
		Scene.Run("frames 20");
		// Both contacts land before the log is removed, yet the count drops by one only.
		Assert.Equal(1, Controller.woodfall);
	}
}
