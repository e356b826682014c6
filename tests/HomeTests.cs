using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest {

	[Fact]
	public void HomePlaysItsMusicAndAsksForAnInterstitial () {
		Assert.Equal("landing", Music());
		Assert.Equal(1, Volume());
		Assert.Contains("Chartboost interstitial", output.ToString());
	}

	// Frames run until the fetch has set the frequency, for ten seconds at most.
	static void AwaitFrequency (int frequency) {
		// Polls once per frame rather than checking once, so a fetch that finishes between frames
		// is still seen; after ten seconds the Assert below fails and reports the last value read.
		Stopwatch clock = Stopwatch.StartNew();
		while (AdFreqClass.AdFreq != frequency && clock.Elapsed.TotalSeconds < 10) {
			Engine.Frame();
			Thread.Sleep(10);
		}
		Assert.Equal(frequency, AdFreqClass.AdFreq);
	}

	[Fact]
	public void AdFrequencyFallsBackWhenTheServerCannotBeReached () {
		// Sets values that differ from the expected ones first, so the test cannot pass on values
		// already in place; with no server reachable it expects frequency 7 and network 0.
		AdFreqClass.AdFreq = 5;
		AdFreqClass.AdNetwork = 1;
		AwaitFrequency(7);
		Assert.Equal(0, AdFreqClass.AdNetwork);
	}

	[Fact]
	public void AdFrequencyIsReadFromTheServedAnswer () {
		// Port 0 lets the system pick a free loopback port, which is read back from LocalEndpoint
		// when the proxy address is built.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		string asked = null;
		// Answers every connection with the same fixed reply, whose three-byte body is 1,4, and
		// keeps the request line (the text before the first carriage return) in asked; the loop
		// runs until the listener is stopped in finally.
		Task.Run(async () => {
			while (true) {
				using (TcpClient client = await listener.AcceptTcpClientAsync()) {
					NetworkStream stream = client.GetStream();
					byte[] buffer = new byte[4096];
					int read = await stream.ReadAsync(buffer, 0, buffer.Length);
					asked = Encoding.ASCII.GetString(buffer, 0, read).Split('\r')[0];
					byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 3\r\nConnection: close\r\n\r\n1,4");
					await stream.WriteAsync(answer, 0, answer.Length);
				}
			}
		});
		// A plain HTTP request sent through a proxy arrives here whatever its host, with the full
		// URL in its request line, which is what the last assertion searches; the old proxy is put
		// back in finally so later tests go out directly.
		IWebProxy before = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try {
			// Reloads the home scene so the fetch starts only after the proxy is in place; the
			// reply 1,4 must end as network 1 and frequency 4.
			Load(0);
			AwaitFrequency(4);
			Assert.Equal(1, AdFreqClass.AdNetwork);
			Assert.Contains("adconfig.example/vr/AdFreq/RollingFreq.php", asked);
		} finally {
			HttpClient.DefaultProxy = before;
			listener.Stop();
		}
	}

	/// <summary>
	/// Both the Canvas menu and the UI Root menu have a Play button, and each must load scene 1.
	/// </summary>
	[Theory]
	[InlineData("Canvas/Play")]
	[InlineData("UI Root/Play_Button")]
	public void PlayOpensLevelSelect (string button) {
		Run("click " + button);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void StoreLinksOpen () {
		// Clicks all five store buttons and then looks for each OpenURL line anywhere in the
		// console output, so neither their order nor which button printed which is checked.
		Run("click Canvas/Rate", "click Canvas/More", "click UI Root/RateUs", "click UI Root/MoreButton", "click UI Root/Leap");
		string text = output.ToString();
		Assert.Contains("OpenURL: market://details?id=com.example.rollingcube", text);
		Assert.Contains("OpenURL: market://search?q=pub:Example Game Studio", text);
		Assert.Contains("OpenURL: market://details?id=com.example.puzzlegame", text);
		Assert.Contains("OpenURL: market://search?q=pub:Example Studio", text);
		Assert.Contains("OpenURL: market://details?id=com.example.leap", text);
	}

	[Fact]
	public void SettingsOpenAndClose () {
		// Active goes through GameObject.Find, so it is false for an object that is inactive as
		// well as for one that is missing.
		Run("click Canvas/Settings");
		Assert.True(Active("Canvas/SettingsPanel") && Active("Canvas/Save"));
		Assert.False(Active("Canvas/Play") || Active("Canvas/Title") || Active("Canvas/Settings"));
		Run("click Canvas/Save");
		Assert.True(Active("Canvas/Play") && Active("Canvas/Title") && Active("Canvas/Settings"));
		Assert.False(Active("Canvas/SettingsPanel") || Active("Canvas/Save"));

		Run("click UI Root/SettingsButton");
		Assert.True(Active("UI Root/Settings Panel"));
		Run("click UI Root/Settings Panel/Okay");
		Assert.False(Active("UI Root/Settings Panel"));
	}

	[Fact]
	public void MusicTurnsOffAndOnAndIsKept () {
		// Music off is checked three ways: the saved pref, the volume of the first AudioSource on
		// Sound, and which of the on and off children shows. The UI Root panel must then show the
		// same setting through its icon's sprite name.
		Run("click Canvas/Settings", "click Canvas/SettingsPanel/Music");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, Volume());
		Assert.True(Active("Canvas/SettingsPanel/Music/off"));
		Assert.False(Active("Canvas/SettingsPanel/Music/on"));

		Run("click Canvas/Save", "click UI Root/SettingsButton");
		Assert.Equal("musicOff", Get<UISprite>("UI Root/Settings Panel/Music/Icon").spriteName);
		Run("click UI Root/Settings Panel/Music");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, Volume());
		Assert.Equal("musicOn", Get<UISprite>("UI Root/Settings Panel/Music/Icon").spriteName);
	}

	[Fact]
	public void MusicSettingAppliesWhenTheGameStarts () {
		PlayerPrefs.SetInt("music", 0);
		// The Sound object from the start is destroyed so that Volume reads the one made by this
		// load, which must take its volume from the saved pref.
		GameObject.Destroy(GameObject.Find("Sound"));
		Load(0);
		Assert.Equal(0, Volume());
	}

	[Fact]
	public void ControlChoiceIsKept () {
		// Choosing arrow control stores button = 1 and swaps the sprites of the two Canvas
		// buttons; the UI Root panel must show the same choice and store 0 again when Swipe is
		// clicked.
		Run("click Canvas/Settings", "click Canvas/SettingsPanel/ControlButton");
		Assert.Equal(1, PlayerPrefs.GetInt("button"));
		Assert.Equal("controlOn", Get<UnityEngine.UI.Button>("Canvas/SettingsPanel/ControlButton").image.sprite.name);
		Assert.Equal("controlOff", Get<UnityEngine.UI.Button>("Canvas/SettingsPanel/ControlSwipe").image.sprite.name);

		Run("click UI Root/SettingsButton");
		Assert.True(Active("UI Root/Settings Panel/Arrow/Checkbox"));
		Assert.False(Active("UI Root/Settings Panel/Swipe/Checkbox"));
		Run("click UI Root/Settings Panel/Swipe");
		Assert.Equal(0, PlayerPrefs.GetInt("button"));
		Assert.True(Active("UI Root/Settings Panel/Swipe/Checkbox"));
		Assert.False(Active("UI Root/Settings Panel/Arrow/Checkbox"));
	}

	[Fact]
	public void EscapeOpensTheQuitPanelUnlessSettingsAreOpen () {
		Run("click UI Root/SettingsButton", "key escape");
		Assert.False(Active("UI Root/Quit Panel"));
		Run("click UI Root/Settings Panel/Okay", "key escape");
		Assert.True(Active("UI Root/Quit Panel"));
	}

	[Fact]
	public void NoticeIsDismissed () {
		// Find gives a plain null both when the notice is destroyed and when it is only
		// deactivated, so either one passes.
		Run("click UI Root/Notice/Close");
		Assert.Null(GameObject.Find("UI Root/Notice"));
	}
}
