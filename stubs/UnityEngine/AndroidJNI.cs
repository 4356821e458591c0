// Stands in for Unity's AndroidJNI (Java native interface): there is no Java VM here, so
// attaching the thread only prints and reports success (0).
namespace UnityEngine
{
	public static partial class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			Debug.Log("AndroidJNI.AttachCurrentThread");
			return 0;
		}
	}
}
