/*
 * On first access to Instance, loads the "MainSkinData" asset from Resources and builds one
 * VertexLit material per skin color, with grey specular, into materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinData : ScriptableObject {

    private static SkinData m_instance;
	public static SkinData Instance
	{
		get
		{
			if (m_instance == null)
			{
                m_instance = Resources.Load<SkinData>("MainSkinData");
                // m_instance is already set, so Instance returns it here rather than loading
                // again.
                Instance.materials.Clear();
                foreach (Color skinColor in m_instance.skinColors)
                {
                    Material mat = new Material(Shader.Find("VertexLit"));
                    mat.color = skinColor;
                    mat.SetFloat("_Shininess", 1);
                    mat.SetColor("_SpecColor", Color.gray);
                    Instance.materials.Add(mat);
                }
			}
			return m_instance;
		}
	}

    /// <summary>
    /// Not serialized, so the built materials live only at runtime and are never saved into the
    /// asset.
    /// </summary>
    [System.NonSerialized]
    public List<Material> materials = new List<Material>();
    public List<Color> skinColors = new List<Color>();
}
