/*
 * Gives every child renderer except those named "Jersey" one shared material from SkinData, chosen
 * by Utils.GetRandomItem, then removes this component.
 */
using UnityEngine;

public class Skin : MonoBehaviour {

	
	void Start () {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        Material mat = Utils.GetRandomItem(SkinData.Instance.materials);
        foreach (Renderer renderer in renderers)
        {
            if (renderer.name != "Jersey")
            {
                // Assigning sharedMaterial gives all parts the same skin material without making a
                // copy per renderer.
                renderer.sharedMaterial = mat;
            }
        }
        Destroy(this);
	}
}
