using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a player would, in a fresh folder with fresh saved settings, types the
/// commands and returns what it printed; the log (standard error) is kept in log.
/// </summary>
public abstract class PlayTest {
	protected static readonly string [] round = { "Play", "Select", "OpenLevel 3", "StartOk" };
	protected static readonly string [] parkAll = { "drive -6 10 0", "wait 1", "ObjectiveOK", "drive 0 10 0", "wait 1", "ObjectiveOK", "drive 6 10 0", "wait 6", "show" };
	protected string log;

	protected PlayTest () {
		Directory.SetCurrentDirectory (Directory.CreateTempSubdirectory ().FullName);
	}

	protected string Play (params string [] commands) {
		var start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "example.dll")) {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
		};
		using var game = Process.Start (start);
		var errors = game.StandardError.ReadToEndAsync ();
		game.StandardInput.Write (string.Join ("\n", commands) + "\n");
		game.StandardInput.Close ();
		string output = game.StandardOutput.ReadToEnd ();
		game.WaitForExit ();
		log = errors.Result;
		return output;
	}

	/// <summary>The screens that show printed, from 1; 0 is what came before the first.</summary>
	protected string [] Screens (params string [] commands) => Play (commands).Split ("scene ");
}
