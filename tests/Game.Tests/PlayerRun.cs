using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
	// Starts the player at a scene with its own PlayerPrefs folder, and runs player commands, keeping all it prints.
	public class PlayerRun
	{
		protected readonly StringWriter log = new StringWriter();

		protected PlayerRun(string scene, string prefsDir = null)
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", prefsDir ?? Directory.CreateTempSubdirectory("prefs").FullName);
			// The promo catalogue's host goes to a closed port of this machine unless a test starts its server.
			Environment.SetEnvironmentVariable("WWW_HOSTS", "promo.example=127.0.0.1:1");
			EngineHost.log = log.WriteLine;
			Player.Program.Start(scene);
		}

		protected string Run(string commands)
		{
			log.GetStringBuilder().Clear();
			Player.Program.Run(new StringReader(commands.Replace(";", "\n")), log);
			return log.ToString();
		}
	}
}
