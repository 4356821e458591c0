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
