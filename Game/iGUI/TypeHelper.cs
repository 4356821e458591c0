/*
 * Looks up a type by name across all loaded assemblies, returning the first match or null.
 */
using System;
using System.Reflection;

namespace iGUI {

public class TypeHelper {

	public static Type findType(string typeName)
	{
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		foreach (var assembly in assemblies){
			// Exceptions during lookup skip that assembly and the search continues.
			try{
			Type ret = assembly.GetType(typeName);
			// Prefixes are tried within each assembly, so a prefixed match here wins over an exact
			// match in a later assembly.
			if (ret==null)
			ret = assembly.GetType("UnityEngine." + typeName);
			if (ret==null)
				ret = assembly.GetType("UnityEditor." + typeName);
			if (ret==null)
				ret = assembly.GetType("iGUI." + typeName);
			if (ret==null)
				ret = assembly.GetType("iGUIEditor." + typeName);
			if (ret!=null)
				return ret;
			}catch{}
		}
		return null;
	}
}

}
