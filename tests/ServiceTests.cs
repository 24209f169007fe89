// The services on their stand-ins, through the host's MainScene: coin
// packs (billing, unpaid), ads, offers, leaderboards, and the ads HTTP layer against a local listener.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Batch;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.HTTPLayer;
using Xunit;

public class ServiceTests : HostTest
{
	readonly StringWriter output = new StringWriter();

	public ServiceTests()
	{
		Console.SetOut(output);
	}

	public override void Dispose()
	{
		// Both variables are cleared because some tests set them and the next test must not
		// inherit them.
		Environment.SetEnvironmentVariable("UNITY_OPERATING_SYSTEM", null);
		Environment.SetEnvironmentVariable("BATCH_OFFERS", null);
		base.Dispose();
		// The ".batch" file next to the saved data is deleted after the base clean-up so that a
		// redeemed offer does not carry into another test.
		File.Delete(prefs + ".batch");
	}

	static void StartMain()
	{
		// This is reset before each load so each isInitialized assertion reflects only the start
		// just made.
		Advertisement.isInitialized = false;
		LoadMain(3);
	}

	static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Label(string name)
	{
		return Labels(name).First();
	}

	int Count(string text)
	{
		// This counts lines that contain the text anywhere, not just exact matches.
		return output.ToString().Split('\n').Count(l => l.Contains(text));
	}

	void RunToEnd()
	{
		// Seed 1 makes the run repeat the same way; the callers expect it to have ended within the
		// 1000 frames.
		Run("seed 1", "click BtOptions", "click CheckTuto", "click BtPlay");
		Commands.Frames(1000);
	}

	[Fact]
	public void PricesShownPurchaseFailsTestPaysPack()
	{
		Environment.SetEnvironmentVariable("UNITY_OPERATING_SYSTEM", "iPhone OS 8.1");
		StartMain();
		Commands.Run("click BtGetCoins");
		Assert.Equal(new[] { "$3.00", "$3.00", "$3.00" }, new[] { Label("labelPrice1"), Label("labelPrice2"), Label("labelPrice3") });
		Commands.Run("click BtPack1");
		Assert.Equal("Please, check your connection", Label("labelError"));
		Assert.Equal("0", Label("moneyLabel"));

		// The paid path, driven by the test alone: the market reports the second pack bought.
		Soomla.StoreEvents.OnItemPurchased(Soomla.PanicTrainAssets.SECONDPACK);
		Assert.Equal("100000", Label("moneyLabel"));
	}

	[Fact]
	public void AdOnEveryFourthReload()
	{
		// This counter is static, so it is zeroed to make the ad count below start fresh.
		RandomLandscape.nbReplay = 0;
		StartMain();
		Assert.True(Advertisement.isInitialized);
		RunToEnd();
		Commands.Run("click BtReplay");
		Commands.Frames(400);
		Assert.Equal(1, Count("Advertisement.Show"));
		for (int i = 1; i <= 4; i++)
		{
			Find<RandomLandscape>("RandomLandscape").reloadScene();
			Commands.Frames(2);
			// Counts go 1, 1, 1, 2: only the fourth reload shows another ad.
			Assert.Equal(i < 4 ? 1 : 2, Count("Advertisement.Show"));
		}
	}

	[Fact]
	public void NoAdsOfferRedeemedOnceThenRestored()
	{
		Environment.SetEnvironmentVariable("BATCH_OFFERS", "NOADSAPPGRATIS");
		StartMain();
		Language lang = Find<RandomLandscape>("RandomLandscape").myLanguage;
		Assert.Equal(lang.getText("message_appgratis_noads"), Label("messageLabel"));
		Assert.Equal("4000", Label("moneyLabel"));
		// The popup is modal until closed.
		Commands.Run("click BtPlay");
		Assert.Equal(GameInfos.PHASE_INTRO, Find<RandomLandscape>("RandomLandscape").phase);
		Commands.Run("click BtClosePopup");
		Commands.Run("click BtPlay");
		Assert.Equal(GameInfos.PHASE_GAME, Find<RandomLandscape>("RandomLandscape").phase);

		// The next start: no ads, no second redeem.
		StartMain();
		Assert.False(Advertisement.isInitialized);
		Assert.Equal("", Label("messageLabel"));
		Assert.Equal("4000", Label("moneyLabel"));

		Commands.Run("click BtOptions");
		Commands.Run("click BtRestore");
		Commands.Frames(2);
		Assert.Equal(lang.getText("message_appgratis_noads_restore"), Label("messageLabel"));
		Assert.Equal("4000", Label("moneyLabel"));
	}

	[Fact]
	public void SignedInBoardShownBestScoreAndDistancePosted()
	{
		StartMain();
		Assert.Null(GameObject.Find("LeaderboardOff"));
		Commands.Run("click BtLeaderboard");
		Assert.Equal(1, Count("Social.ShowLeaderboardUI"));
		RunToEnd();
		Assert.Equal(1, Count("Social.ReportScore " + Label("lbl_score") + " to YOUR_SCORE_LEADERBOARD_ID"));
		Assert.Equal(1, Count("Social.ReportScore " + Label("lbl_distance") + " to YOUR_DISTANCE_LEADERBOARD_ID"));
	}

	[Fact]
	public void SendRequestRetriesUntilAnswered()
	{
		// Port 0 lets the system pick a free port, which is read back when building the URL.
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		int requests = 0;
		// At most five requests: two failures, then success.
		Thread serve = new Thread(() =>
		{
			try
			{
				while (requests < 5)
				{
					using (TcpClient c = server.AcceptTcpClient())
					{
						NetworkStream s = c.GetStream();
						StreamReader request = new StreamReader(s);
						// The request headers are read up to the blank line before answering.
						while (!string.IsNullOrEmpty(request.ReadLine()))
						{
						}
						int n = Interlocked.Increment(ref requests);
						// The first two requests get 503; the third gets 200 with the two-byte
						// body "ok".
						string answer = n < 3 ? "HTTP/1.1 503 Busy\r\nContent-Length: 0" : "HTTP/1.1 200 OK\r\nContent-Length: 2";
						s.Write(Encoding.ASCII.GetBytes(answer + "\r\nConnection: close\r\n\r\n" + (n < 3 ? "" : "ok")));
					}
				}
			}
			catch (SocketException)
			{
				// Stopped by the test.
			}
		}) { IsBackground = true };
		serve.Start();

		HTTPResponse got = null;
		ManualResetEventSlim done = new ManualResetEventSlim();
		string url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
		HTTPManager.sendRequest(new HTTPRequest { method = "GET", url = url }, r => { got = r; done.Set(); }, 4, 0, 5);
		Assert.True(done.Wait(10000));
		// Stopping the listener makes a pending AcceptTcpClient throw SocketException, which ends
		// the serving thread.
		server.Stop();
		Assert.False(got.error);
		Assert.Equal("ok", Encoding.ASCII.GetString(got.data));
		// Exactly three requests means the two failures were retried and the success ended the
		// retries.
		Assert.Equal(3, requests);
	}

	[Theory]
	[InlineData("iPhone OS 8.1", 8)]
	[InlineData("iPhone OS 7", 7)]
	[InlineData("Linux 6.8.0-45-generic #45-Ubuntu SMP", 0)]
	public void IOSVersionParsedBeforeTheDot(string os, float version)
	{
		StartMain();
		// The variable is set after the start, so getIOSVersion reads it at call time: "8.1" gives
		// 8, "7" gives 7, and a non-iOS string gives 0.
		Environment.SetEnvironmentVariable("UNITY_OPERATING_SYSTEM", os);
		Assert.Equal(version, Find<Store>("Store").getIOSVersion());
	}

	[Fact]
	public void PurchaseCreditsOnlyKnownPacksAndKeepsTheCredit()
	{
		StartMain();
		Soomla.StoreInfo.SetAssets(new Soomla.PanicTrainAssets());
		Soomla.InAppEventHandler handler = new Soomla.InAppEventHandler();
		handler.closeEvents();
		handler.setStoreRef(Find<Store>("Store"));
		// An unknown pack id credits no coins.
		handler.onItemPurchased(new Soomla.VirtualCurrencyPack("", "", "unknown", 500, "", null));
		Assert.Equal("0", Label("moneyLabel"));
		handler.onItemPurchased(Soomla.PanicTrainAssets.THIRDPACK);
		StartMain();
		// The third pack's 300000 coins are still there after a fresh start.
		Assert.Equal("300000", Label("moneyLabel"));
	}

	[Fact]
	public void UnlockOfferIgnoresOtherFeaturesAndFailuresShowTheirMessage()
	{
		StartMain();
		BatchGestion batch = Find<BatchGestion>("BatchGestion");
		batch.unlockOffer("OTHERFEATURE");
		Assert.Equal("", Label("messageLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("noAds"));
		Assert.Equal("0", Label("moneyLabel"));

		Commands.Run("click BtOptions");
		Commands.Run("click BtRestore");
		Commands.Frames(2);
		// The "\\n" is a literal backslash and n in the label text, not a line break.
		Assert.Equal("sorry, an error was occured\\nNOTHING_TO_RESTORE", Label("messageLabel"));

		// A redeem failure appends the error's message to the same text.
		batch.BatchPlugin.Unlock.RedeemCodeFailed("CODE1", FailReason.NOTHING_TO_RESTORE, new CodeErrorInfo { Message = "unknown code" });
		Assert.Equal("sorry, an error was occured\\nNOTHING_TO_RESTORE\\nunknown code", Label("messageLabel"));
	}
}
