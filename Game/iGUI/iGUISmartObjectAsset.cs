/*
 * An asset holding a smart object's JSON, icon bytes and code-file option; the preview textures
 * are not serialized.
 */
using System;
using UnityEngine;

namespace iGUI
{
	public class iGUISmartObjectAsset:ScriptableObject
	{
		[NonSerialized]
		public Texture2D preview=null;
		[NonSerialized]
		public Texture2D toolboxIcon=null;
		
		[HideInInspector]
		public string json;
		
		[HideInInspector]
		public byte[] icon;
		
		public bool generateSeparateCodeFile=true;

	}
}
