// Stands in for the Everyplay video recording SDK: prints what it is asked and records nothing.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Everyplay
{
	public static void StartRecording() => EngineHost.log("Everyplay: start recording");
	public static void StopRecording() => EngineHost.log("Everyplay: stop recording");
	public static void SetMetadata(Dictionary<string, object> data) =>
		EngineHost.log("Everyplay: metadata " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
}
