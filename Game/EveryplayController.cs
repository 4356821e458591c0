using System.Collections.Generic;

/// <summary>
/// Records the round as a video from the start, and stops with the round's details attached.
/// </summary>
public class EveryplayController : SingletonBehaviour<EveryplayController>
{
	void Start() {
		Everyplay.StartRecording();
	}

	public void stopRecording(Dictionary<string, object> metadata) {
		Everyplay.SetMetadata(metadata);
		Everyplay.StopRecording();
	}
}
