using UnityEngine;
using System.Collections.Generic;

public static class Utils
{
	// (x, y) on the ground plane: (x, 0, y).
	public static Vector3 ToVec3XZ(Vector2 v) {
		return new Vector3(v.x, 0, v.y);
	}

	public static Vector2 ToVec2XZ(Vector3 v) {
		return new Vector2(v.x, v.z);
	}

	public static T GetRandomItem<T>(List<T> list) {
		return list[Random.Range(0, list.Count)];
	}

	// 75 seconds shows as "1:15".
	public static string ToTimeString(int seconds) {
		return (seconds / 60) + ":" + (seconds % 60).ToString("00");
	}
}
