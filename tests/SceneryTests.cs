// Scenery and sandbox components that the editor attached to objects: each test does the
// editor's part (objects, components, field values) in a scene of its own, loads it so Awake and
// Start run as in a loaded scene, then steps frames and checks what each component visibly does.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own scene and reads back the console output that the components print.
/// </summary>
public class SceneryTests : HostTest
{
	/// <summary>
	/// This is captured at construction so that Dispose can put back whatever
	/// CameraSizeFollowsScreenRatio overwrites.
	/// </summary>
	readonly string oldScreen = Environment.GetEnvironmentVariable("UNITY_SCREEN");
	/// <summary>
	/// This collects everything written to the console from the constructor on; Lines and NoErrors
	/// read it.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public SceneryTests()
	{
		// The turn, flicker and tween amounts asserted below assume a time scale of 1.
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	public override void Dispose()
	{
		// If the variable was unset, passing null removes it again rather than leaving an empty
		// value.
		Environment.SetEnvironmentVariable("UNITY_SCREEN", oldScreen);
		base.Dispose();
	}

	/// <summary>
	/// The build lambdas assign the tests' captured locals, and the tests read those locals only
	/// after this call and some frames.
	/// </summary>
	static void Load(Action build)
	{
		Player.RegisterScene("Sandbox", build);
		Player.LoadLevel("Sandbox");
	}

	/// <summary>
	/// The parent is set after the position, so the object keeps its world position at (x, y, 0).
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, Component parent = null)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Splitting on both '\r' and '\n' and dropping empties means CRLF line ends never yield blank
	/// entries.
	/// </summary>
	string[] Lines() { return output.ToString().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries); }

	void NoErrors() { Assert.DoesNotContain(Lines(), l => l.StartsWith("Error:")); }

	/// <summary>
	/// The failure message shows both vectors, since a distance under 0.01 is all that is checked.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) { Assert.True((want - got).magnitude < 0.01f, want + " expected, got " + got); }

	[Fact]
	public void SceneryKeepsUpWithTheCamera()
	{
		Camera cam = null;
		BlackSplines hills = null;
		GameObject follower = null, near = null, far = null, mover = null;
		Load(() =>
		{
			// Size 5 at x 2.5: MovingObject's camera offset is 0.
			cam = Obj("Camera", 2.5f).AddComponent<Camera>();
			cam.tag = "MainCamera";
			hills = Obj("Hills").AddComponent<BlackSplines>();
			hills.cam = cam;
			hills.min = 10;
			hills.max = 50;
			hills.zPos = 7;
			hills.splineObj = Obj("Hill1", 0, 0, hills);
			hills.splineObj2 = Obj("Hill2", 0, 0, hills);
			hills.splineObj.AddComponent<RageSpline>();
			hills.splineObj2.AddComponent<RageSpline>();
			follower = Obj("Follower");
			follower.AddComponent<FollowCam>();
			near = Obj("Near");
			near.AddComponent<DestroyOutCamera>();
			far = Obj("Far", 3000);
			far.AddComponent<DestroyOutCamera>();
			// Control heights 0..3 in even steps: the curve's height is 3t.
			CustomBezier curve = Obj("Curve").AddComponent<CustomBezier>();
			curve.point1 = Obj("P1", 0, 0);
			curve.point2 = Obj("P2", 1, 1);
			curve.point3 = Obj("P3", 2, 2);
			curve.point4 = Obj("P4", 3, 3);
			mover = Obj("Mover");
			MovingObject m = mover.AddComponent<MovingObject>();
			m.spline = curve;
			m.cam = cam;
		});
		Commands.Frames(3);

		foreach (GameObject hill in new[] { hills.splineObj, hills.splineObj2 })
		{
			var points = hill.GetComponent<RageSpline>().points;
			// Each hill piece holds 30 points spanning x 0 to 3000, starts at the minimum height
			// 10, and stays within min..max.
			Assert.Equal(30, points.Count);
			Assert.Equal(10, points[0].y);
			Near(new Vector3(3000, 10, 0), points[29]);
			Assert.All(points, p => Assert.InRange(p.y, 10, 50));
		}
		// Both pieces get zPos 7 as their local z, and the second starts one piece width (3000)
		// after the first.
		Near(new Vector3(0, 0, 7), hills.splineObj.transform.localPosition);
		Near(new Vector3(3000, 0, 7), hills.splineObj2.transform.localPosition);
		Assert.Equal(9, follower.transform.position.x, 3);
		// A step of 0.1 a physics step; the height is the curve's at the previous x over 100 (t = 2 perc).
		Vector3 moved = mover.transform.position;
		Assert.InRange(moved.x, 0.15f, 0.45f);
		// For example, at x 0.3 the height is 6 × 0.2 / 100 = 0.012.
		Assert.Equal(6 * (moved.x - 0.1f) / 100, moved.y, 5);

		// At x 3300 the camera is over the second piece, so the first piece, now behind, jumps
		// from 0 to 6000.
		cam.transform.position = new Vector3(3300, 0, 0);
		Commands.Frames(1);
		Near(new Vector3(6000, 0, 7), hills.splineObj.transform.localPosition);
		Near(new Vector3(3000, 0, 7), hills.splineObj2.transform.localPosition);
		Assert.Equal(3500, follower.transform.position.x, 3);
		// Unity's == on a destroyed object is true: the object at x 0 has gone once the camera
		// passed it, while the one at x 3000 remains.
		Assert.True(near == null);
		Assert.True(far != null);

		cam.transform.position = new Vector3(6300, 0, 0);
		Commands.Frames(1);
		Near(new Vector3(6000, 0, 7), hills.splineObj.transform.localPosition);
		// One more crossing makes the second piece leapfrog in turn, from 3000 to 9000.
		Near(new Vector3(9000, 0, 7), hills.splineObj2.transform.localPosition);
		Assert.True(far == null);
		NoErrors();
	}

	[Fact]
	public void RandomSceneryKeepsSomeParts()
	{
		// The mix of flipped and upright packs asserted below depends on this fixed seed.
		UnityEngine.Random.seed = 20;
		PackedSpline[] packs = null;
		Tree tree = null;
		Load(() =>
		{
			packs = Enumerable.Range(0, 6).Select(i => Obj("Pack" + i).AddComponent<PackedSpline>()).ToArray();
			foreach (PackedSpline p in packs)
				p.tabSplines = Enumerable.Range(0, 3).Select(j => Obj("Spline" + j, 0, 0, p)).ToArray();
			tree = Obj("Tree").AddComponent<Tree>();
			tree.branchsTab = Enumerable.Range(0, 40).Select(j => Obj("Branch" + j, 0, 0, tree)).ToArray();
		});
		Commands.Frames(1);

		foreach (PackedSpline p in packs)
		{
			// Of each pack's three splines, exactly one survives the first frame.
			Assert.Single(p.tabSplines, s => s != null);
			bool flipped = p.transform.localScale.y < 0;
			// Flipped packs end at y 80 and upright ones at y 10.
			Near(new Vector3(0, flipped ? 80 : 10, 0), p.transform.position);
		}
		Assert.Contains(packs, p => p.transform.localScale.y < 0);
		Assert.Contains(packs, p => p.transform.localScale.y > 0);
		// Branches are dropped until four are kept; those after the fourth are left alone.
		int[] kept = Enumerable.Range(0, 40).Where(i => tree.branchsTab[i] != null).ToArray();
		int[] dropped = Enumerable.Range(0, 40).Except(kept).ToArray();
		Assert.NotEmpty(dropped);
		// This holds only if at least four branches are kept.
		Assert.All(dropped, i => Assert.True(i < kept[3]));
		NoErrors();
	}

	/// <summary>
	/// Each row gives the sizes each component must set: 1024x768 gives the ipad size 9 to both,
	/// 960x640 gives 5 and the iphone4 size 8, and 1136x640 gives 5 to both.
	/// </summary>
	[Theory]
	[InlineData("1024x768", 9, 9)]
	[InlineData("960x640", 5, 8)]
	[InlineData("1136x640", 5, 5)]
	public void CameraSizeFollowsScreenRatio(string screen, float cameraRatioSize, float gameRatioSize)
	{
		// The variable is set before the load so the components see it in Start.
		Environment.SetEnvironmentVariable("UNITY_SCREEN", screen);
		Camera menuCam = null, gameCam = null;
		Load(() =>
		{
			menuCam = Obj("MenuCamera").AddComponent<Camera>();
			menuCam.gameObject.AddComponent<CameraRatio>().ipadOrthographiqueSize = 9;
			gameCam = Obj("GameCamera").AddComponent<Camera>();
			GameRatio ratio = gameCam.gameObject.AddComponent<GameRatio>();
			ratio.ipadOrthographiqueSize = 9;
			ratio.iphone4OrthographiqueSize = 8;
		});
		Commands.Frames(1);
		Assert.Equal(cameraRatioSize, menuCam.orthographicSize);
		Assert.Equal(gameRatioSize, gameCam.orthographicSize);
	}

	[Fact]
	public void RotatorsTurnAndFlickerToggles()
	{
		GameObject fixedStep = null, perFrame = null, stepped = null, target = null;
		FlickerObj flicker = null;
		Load(() =>
		{
			fixedStep = Obj("Roll");
			fixedStep.AddComponent<RotateObj>().speedRotation = 1;
			perFrame = Obj("Wheel");
			perFrame.AddComponent<RotateObjectNoFixed>().speedRotation = 1;
			stepped = Obj("Gear");
			stepped.AddComponent<RotateYeld>();
			target = Obj("Blink");
			target.SetActive(false);
			flicker = Obj("Flicker").AddComponent<FlickerObj>();
			flicker._toFlick = target;
			flicker._flickTime = 0.5f;
		});
		// At 1/60 s a frame, 36 frames is 0.6 s, past the first 0.5 s toggle, so the target is on;
		// 66 frames is 1.1 s, past the second toggle, so it is off.
		Commands.Frames(36);
		Assert.True(target.activeSelf);
		Commands.Frames(30);
		Assert.False(target.activeSelf);

		// 1.1 s: a degree a frame, a degree per 0.02 s physics step, 4 degrees per 0.1 s.
		Assert.Equal(66, perFrame.transform.eulerAngles.z, 2);
		Assert.InRange(fixedStep.transform.eulerAngles.z, 54.5f, 55.5f);
		float z = stepped.transform.eulerAngles.z;
		Assert.InRange(z, 35.9f, 40.1f);
		// The stepped rotator only ever moves in whole 4-degree steps.
		Assert.Equal(0, Math.Round(z) % 4);

		// Once stopped, the flicker leaves the target as it was: off.
		flicker.desactiveFlicker();
		Commands.Frames(60);
		Assert.False(target.activeSelf);
		NoErrors();
	}

	[Fact]
	public void BezierLookAtLineAndTweenSandboxes()
	{
		TestBezier bezier = null;
		GameObject up = null, tween = null;
		LineRenderer line = null;
		Load(() =>
		{
			bezier = Obj("Bezier").AddComponent<TestBezier>();
			bezier.point1 = Obj("P1");
			bezier.point2 = Obj("P2", 1, 2);
			bezier.point3 = Obj("P3", 2, 2);
			bezier.point4 = Obj("P4", 3, 0);
			TestLookUp look = Obj("Look").AddComponent<TestLookUp>();
			look.dummyUp = up = Obj("Up", 1, 1);
			look.dummyDown = Obj("Down", 0, 1);
			DrawLineScript draw = Obj("Line").AddComponent<DrawLineScript>();
			draw.myLine = line = draw.gameObject.AddComponent<LineRenderer>();
			draw.origine = Obj("From", 1, 2, draw);
			draw.target = Obj("To", 4, 5, draw);
			tween = Obj("Tween", 7, 1);
			tween.AddComponent<TestTween>();
		});
		Commands.Frames(100);

		// TestBezier prints the curve parameter each frame: out to 1 at perc 0.5, back to 0 at 1.
		float[] t = Lines().Select(l => { float v; return float.TryParse(l, NumberStyles.Float, CultureInfo.CurrentCulture, out v) ? v : float.NaN; })
			.Where(v => !float.IsNaN(v)).ToArray();
		Assert.Equal(100, t.Length);
		// The first frame prints 0.02, so perc advances 0.01 a frame; the peak at perc 0.5 then
		// falls near index 49, and t returns to about 0 at index 99.
		Assert.Equal(0.02f, t[0], 4);
		Assert.InRange(t.Max(), 0.97f, 1.001f);
		Assert.InRange(Array.IndexOf(t, t.Max()), 48, 50);
		Assert.InRange(t[99], -0.03f, 0.03f);

		// TestLookUp turns the "Up" object so that its forward axis points along +x.
		Near(new Vector3(1, 0, 0), up.transform.rotation * Vector3.forward);
		// The line's first point is the target's position and its second is the origin's.
		Near(new Vector3(4, 5, 0), line.positions[0]);
		Near(new Vector3(1, 2, 0), line.positions[1]);

		// Nothing in the code drives TestTween: its tween callbacks are reached by message.
		tween.SendMessage("CustomTweenUpdate", 3f);
		// The update callback sets y to the passed value and leaves x at 7.
		Near(new Vector3(7, 3, 0), tween.transform.position);
		tween.SendMessage("CustomTweenComplete", 5f);
		Near(new Vector3(7, 5, 0), tween.transform.position);
		Assert.Contains("OnTween5", Lines());
		NoErrors();
	}

	[Fact]
	public void AnimatorAndTriggerSandboxesPrint()
	{
		GameObject visitor = null;
		Load(() =>
		{
			testAnim counter = Obj("Kid").AddComponent<testAnim>();
			counter.myAnim = counter.gameObject.AddComponent<Animator>();
			GameObject zone = Obj("Zone");
			zone.AddComponent<BoxCollider>().isTrigger = true;
			zone.AddComponent<Test2D>();
			visitor = Obj("Visitor", 0.5f);
			visitor.AddComponent<BoxCollider>();
			// CustomObjects holds cart records (CustomCart) for the editor; its Start leaves them.
			Obj("Carts").AddComponent<CustomObjects>().tabCarts = new[] { new CustomCart() };
		});
		const string zoneLine = "Something has entered this zone.";
		Commands.Frames(199);
		// The last non-zone line is the counter's value after 199 frames.
		Assert.Equal("199", Lines().Last(l => l != zoneLine));
		// Entering prints nothing (no 3D OnTriggerEnter); each frame inside prints (OnTriggerStay).
		Assert.Equal(198, Lines().Count(l => l == zoneLine));

		Commands.Frames(2);
		// Skipping the counter's first 198 lines leaves its output from frame 199 on; at frame 200
		// it also prints "jjjj".
		Assert.Equal(new[] { "199", "200", "jjjj", "201" }, Lines().Where(l => l != zoneLine).Skip(198));

		visitor.transform.position = new Vector3(5, 0, 0);
		Commands.Frames(2);
		// Leaving prints once (OnTriggerExit).
		Assert.Equal(201, Lines().Count(l => l == zoneLine));
		NoErrors();
	}
}
