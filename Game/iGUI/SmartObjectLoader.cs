/*
 * Caches prefabs loaded from Resources under "SmartObjects/". Keys drop a trailing "Prefab", so
 * "Button" and "ButtonPrefab" resolve to one entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace iGUI{
	public class SmartObjectLoader{
		private static Dictionary<string, GameObject> smartObjects = new Dictionary<string, GameObject>();
		public static GameObject getSmartObject(string name){
			if(smartObjects.ContainsKey(name)) return smartObjects[name];
			if(smartObjects.ContainsKey(name + "Prefab")) return smartObjects[name + "Prefab"];
			// Six is the length of "Prefab".
			if(name.EndsWith("Prefab") && smartObjects.ContainsKey(name.Substring(0, name.Length-6))) return smartObjects[name.Substring(0, name.Length-6)];
			// The "Prefab"-suffixed asset is tried before the bare name.
			GameObject go = Resources.Load("SmartObjects/" + name + "Prefab") as GameObject; //Prefab configuration
			if(go == null) go = Resources.Load("SmartObjects/" + name) as GameObject; //Runtime configuration
			if(go != null){
				if(name.EndsWith("Prefab")) name = name.Substring(0, name.Length-6);
				// A failed load is not cached, so later calls retry it and log again.
				smartObjects.Add(name, go);				
			}else Debug.LogError("Prefab with name " + name + "Prefab cannot be found in iGUI/Resources/SmartObjects folder. Probably a prefab isn't generated for runtime.");
			return go;
		}
	}
}
