// The tutorial, through the host's own scenes and commands: a fresh saved-data file starts the
// guided run; steering the cart through each tutorial door's ray shows the steps' texts in turn; the
// end of the tutorial hands over to a normal run, whose end saves it, so the next start skips it; the
// options' checkbox sets it back at once.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class TutorialTests : HostTest
{
	public TutorialTests()
	{
		File.Delete(prefs);
	}

	// How a player passes objective k's door: the finger held at screen height y (620 bends the rail
	// up, 0 down) while the ray is less than `from` and more than `to` units ahead of the cart, lifted
	// otherwise; lifting a downward bend jumps.
	static readonly int[][] Steering =
	{
		null, new[] { 620, 90, -20 }, new[] { 0, 90, -20 }, new[] { 620, 90, -20 }, new[] { 0, 90, -20 },
		new[] { 0, 216, 76 }, new[] { 0, 216, 76 }, new[] { 0, 440, 340 }, new[] { 0, 500, 460 }, new[] { 0, 160, 20 }
	};

	static string Label(string name)
	{
		return Labels(name).FirstOrDefault();
	}

	[Fact]
	public void FirstRunIsGuidedThroughTheDoorsThenSavedAndTheCheckboxTogglesIt()
	{
		Player.LoadLevel("Loading");
		Commands.Frames(200);
		Commands.Run("click BtPlay");
		Tuto tuto = (Tuto)Object.FindObjectOfType(typeof(Tuto));
		List<string> texts = new List<string>();
		bool touching = false;
		for (int f = 0; tuto.objective < 10 && f < 5000; f++)
		{
			if (texts.LastOrDefault() != Label("descriptionLabel"))
				texts.Add(Label("descriptionLabel"));
			GameObject ray = GameObject.Find("TutoRayon");
			float ahead = ray == null ? -99 : ray.transform.position.x - GameObject.Find("CapsuleTrigger").transform.position.x;
			int[] s = Steering[tuto.objective];
			if (ahead < s[1] && ahead > s[2])
			{
				if (!touching)
					Commands.Run("touch 500 320");
				Commands.Run("move 500 " + s[0]);
				touching = true;
			}
			else if (touching)
			{
				Commands.Run("release");
				touching = false;
			}
			else
				Commands.Frames(1);
		}
		texts.Add(Label("descriptionLabel"));
		Language language = new Language();
		Assert.Equal(Enumerable.Range(1, 7).Select(i => language.getText("tuto_step0" + i)), texts);
		Assert.Equal("9I9", Label("etapeLabel"));
		// The doors' rays stand at the rotation they were given (0), from their own.
		Assert.Equal(Quaternion.identity, ((TutoDoorTrap)Object.FindObjectOfType(typeof(TutoDoorTrap))).content1.transform.rotation);
		TutoPanel panel = (TutoPanel)Object.FindObjectOfType(typeof(TutoPanel));
		Assert.False(panel.particules.isStopped);

		// Four seconds after the last text the panel goes and the run goes on as a normal one, with
		// its missions and the saw of the life bar, until its end saves the tutorial as done.
		Commands.Frames(400);
		Assert.Null(Label("etapeLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("tuto"));
		Commands.Frames(3000);
		Assert.NotNull(Label("lbl_distance"));
		Assert.Equal(3, Commands.Screen().Count(s => s.StartsWith("description: ")));
		Assert.Equal(1, PlayerPrefs.GetInt("tuto"));

		// The next start: the box shows unchecked, and each click saves at once.
		Commands.Run("click BtNext");
		Commands.Frames(200);
		Commands.Run("click BtOptions");
		RandomLandscape main = Landscape();
		Assert.False(main.tutoCheckB.isCheck);
		Commands.Run("click CheckTuto");
		Assert.Equal(0, PlayerPrefs.GetInt("tuto"));
		Commands.Run("click CheckTuto");
		Assert.Equal(1, PlayerPrefs.GetInt("tuto"));
		Commands.Run("click BtPlay");
		Commands.Frames(60);
		Assert.Null(Label("etapeLabel"));
		Assert.False(main.isTuto);
	}
}
