using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

// jobs that count the starts: the example host run as its own process, on one PlayerPrefs file, against the ad server's stand-in
public class LaunchTests : IDisposable {
	Process ad_server;
	int port;
	/// <summary>
	/// Each test gets a fresh prefs file, because xUnit builds a new instance per test, so one
	/// test's start counts never carry into another.
	/// </summary>
	string prefs = Path.Combine(Path.GetTempPath(), "PlayerPrefs_" + Guid.NewGuid().ToString("N") + ".txt");

	public LaunchTests(){
		serve("7");
	}

	// the ad server's stand-in on a free port, answering with this banner
	void serve(string banner){
		if(ad_server != null){ ad_server.Kill(); }
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		ad_server = Process.Start(dotnet("AdServer.dll", port + " " + banner));
		ad_server.StandardOutput.ReadLine();
	}

	public void Dispose(){
		ad_server.Kill();
	}

	static ProcessStartInfo dotnet(string program, string arguments){
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, program) + " " + arguments);
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		return start;
	}

	// one start of the game: its status lines, the first one before the commands
	string[] launch(params string[] commands){
		ProcessStartInfo start = dotnet("Example.dll", string.Empty);
		start.Environment["PLAYERPREFS"] = prefs;
		start.Environment["http_proxy"] = "http://127.0.0.1:" + port;
		Process game = Process.Start(start);
		foreach(string command in commands){ game.StandardInput.WriteLine(command); }
		game.StandardInput.Close();
		// Reads to the end before waiting, so a full output pipe cannot block the game from
		// exiting.
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		// Every start prints one screen line, plus one after each command.
		Assert.Equal(commands.Length + 1, output.Split('\n').Count(line => line.StartsWith("screen:")));
		return output.Split('\n').Where(line => line.StartsWith("screen:") || line.Contains("Webview")).ToArray();
	}

	[Fact]
	public void The_app_start_ad_shows_from_the_second_start_while_its_banner_is_new(){
		Assert.DoesNotContain(launch(), line => line.Contains("appStartRectangle"));
		string[] second = launch("tap appStartRectangle_peke");
		Assert.Contains(second, line => line.Contains("addWebview(null, 5, http://ads.example/appStartRectangle/?banner=7,"));
		Assert.Contains(second, line => line.StartsWith("screen:") && line.EndsWith("open: SubLayout_2 appStartRectangle"));
		Assert.Contains(second, line => line.Contains("removeWebview(null, 5)"));
		Assert.EndsWith("open: SubLayout_2", second.Last());
		// The third start shows no ad, because banner 7 has been seen already.
		Assert.DoesNotContain(launch(), line => line.Contains("appStartRectangle"));
		// a reply longer than one read of 256 characters is the banner as a whole
		string banner = string.Concat(Enumerable.Repeat("1234567890", 30));
		serve(banner);
		Assert.Contains(launch(), line => line.Contains("?banner=" + banner + ","));
	}

	[Fact]
	public void The_review_request_shows_on_the_third_start_until_never_again(){
		// Marks banner 7 as seen, so the app start ad stays out of these starts.
		File.WriteAllLines(prefs, new string[]{"LS_appStartRectangle\t7"});
		launch();
		launch();
		string[] third = launch("Hyouka_OnclickNeverView").Where(line => line.StartsWith("screen:")).ToArray();
		Assert.EndsWith("open: SubLayout_8", third.First());
		Assert.Matches("^screen: Layout_Top .*open: SubLayout_2$", third.Last());
		// The starts after "never view" must not ask again.
		launch();
		launch();
		Assert.DoesNotContain(launch(), line => line.Contains("SubLayout_8"));
	}
}
