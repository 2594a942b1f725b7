/*
 * Tests for the camera fade, the fireworks movement and the UV scroll, each building its own
 * GameObject, stepping frames through Host and reading the component's state back. fade() puts a
 * cameraFade on a new Main Camera, and shown() reads the colour the overlay last drew.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// camera fade, fireworks and scrolling texture
public class fxTests : testScene {

	static cameraFade fade() {
		return new GameObject("Main Camera").AddComponent<cameraFade>();
	}

	/// <summary>
	/// Indexes drawn[0], so it only works once a frame has drawn something.
	/// </summary>
	static Color shown() {
		return ((Texture2D)Host.drawn[0]).GetPixel(0, 0);
	}

	[Fact]
	public void fadeMovesToItsColourOverItsSeconds() {
		cameraFade f = fade();
		Host.Step(0.1f);
		Assert.Empty(Host.drawn);

		f.StartFade(new Color(1, 0, 0, 1), 1f);
		// Five 0.1 s frames are half of the 1 s fade, so alpha is 0.5.
		run(0.5f, 0.1f);
		Assert.Equal(0.5f, f.m_CurrentScreenOverlayColor.a, 3);
		Assert.False(f.finishedFade);
		Assert.Equal(f.m_CurrentScreenOverlayColor, shown());
		Assert.Equal(-1000, GUI.depth);
		// With 0.7 s more, 1.2 s in all, the fade has passed its length and holds the target
		// colour.
		run(0.7f, 0.1f);
		Assert.Equal(new Color(1, 0, 0, 1), shown());
		Assert.True(f.finishedFade);
	}

	[Fact]
	public void fadeOfZeroSecondsIsAtOnce() {
		cameraFade f = fade();
		f.StartFade(new Color(1, 0, 0, 1), 1f);
		run(0.5f, 0.1f);
		// A zero-second fade sets the colour inside StartFade itself, replacing the half-done red
		// fade.
		f.StartFade(new Color(0, 0, 1, 1), 0f);
		Assert.Equal(new Color(0, 0, 1, 1), f.m_CurrentScreenOverlayColor);
		run(0.3f, 0.1f);
		Assert.Equal(new Color(0, 0, 1, 1), shown());
		Assert.True(f.finishedFade);
	}

	[Fact]
	public void fadeKeepsRealTimeUnderATimeScale() {
		cameraFade f = fade();
		f.StartFade(new Color(0, 0, 0, 1), 1f);
		// At half time scale, alpha is still 0.5 after 0.5 s. At scale 0, three more frames bring
		// it to 0.8. The fade counts unscaled time.
		Time.timeScale = 0.5f;
		run(0.5f, 0.1f);
		Assert.Equal(0.5f, f.m_CurrentScreenOverlayColor.a, 3);
		// paused
		Time.timeScale = 0f;
		run(0.3f, 0.1f);
		Assert.Equal(0.8f, f.m_CurrentScreenOverlayColor.a, 3);
	}

	[Fact]
	public void fireworksFlyTheirCurveFacingTheirMotion() {
		GameObject go = new GameObject("fireworks");
		go.transform.position = new Vector3(1, 1, 0);
		fxFireworksMovement fx = go.AddComponent<fxFireworksMovement>();
		Host.Step(0.04f);
		Assert.Equal(new Vector3(1, 1, 0), fx.startingPos);
		Vector3 end = ((Vector3[])typeof(fxFireworksMovement).GetField("bPoints", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fx))[3];
		Assert.InRange(end.sqrMagnitude, 3.5f * 3.5f - 0.01f, 7f * 7f + 0.01f);

		float closest = float.MaxValue;
		for (int i = 0; i < 600; i++) {
			Vector3 before = go.transform.position;
			Host.Step(0.04f);
			Vector3 moved = go.transform.position - before;
			if (i < 200) {
				moved.Normalize();
				Assert.True((go.transform.forward - moved).sqrMagnitude < 1e-5f);
			}
			// Clamping with closest as the upper bound keeps a running minimum of the squared
			// distance to the curve's end point.
			closest = Mathf.Clamp((go.transform.position - end).sqrMagnitude, 0f, closest);
		}
		Assert.True(closest < 0.1f);
	}

	[Fact]
	public void scrollingOffsetsAdvanceWhileRendered() {
		GameObject go = new GameObject("scrolling");
		Renderer r = go.AddComponent<Renderer>();
		r.materials = new Material[] {new Material(), new Material()};
		scrollUV s = go.AddComponent<scrollUV>();
		s.materialIndex = new int[] {1};
		s.uvAnimationRate = new Vector2(0.5f, 0f);
		Host.Step(0.1f);
		float start = r.materials[1].GetTextureOffset("_MainTex").x;
		Assert.InRange(start, 0.05f, 1.05f);
		Host.Step(0.1f);
		Assert.Equal(start + 0.05f, r.materials[1].GetTextureOffset("_MainTex").x, 4);

		r.enabled = false;
		run(1f, 0.1f);
		Assert.Equal(start + 0.05f, r.materials[1].GetTextureOffset("_MainTex").x, 4);
		r.enabled = true;
		// One frame after re-enabling, the offset is start+0.6, that is 1.2 s × 0.5 since the
		// first frame. Time spent hidden is made up at once.
		Host.Step(0.1f);
		Assert.Equal(start + 0.6f, r.materials[1].GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(Vector2.zero, r.materials[0].GetTextureOffset("_MainTex"));
	}
}
