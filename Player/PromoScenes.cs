// The promo overlay as the Title scene holds it: an object with UnityPromo, its bundle id, skin and loading icon
// set in the inspector, and the fonts it loads from Resources/promo.
using System.Linq;
using UnityEngine;

namespace Player
{
	public static partial class SceneList
	{
		public static void AddPromo()
		{
			foreach (string size in new[] { "sm", "md", "lg", "xl" }) Resources.assets["promo/Arial_" + size] = new Font { name = "Arial_" + size };
			var go = new GameObject("UnityPromo");
			go.SetActive(false);
			var promo = go.AddComponent<UnityPromo>();
			promo.ApplicationBundleId = "com.example.flight";
			promo.promoLoadIcon = new Texture2D(57, 57) { name = "promoLoadIcon" };
			promo.gSkin = ScriptableObject.CreateInstance<GUISkin>();
			promo.gSkin.name = "PromoSkin";
			promo.gSkin.customStyles = new[] { "closebutton", "expandbutton", "ppspin", "title_load", "selectedMenuItem" }.Select(n => new GUIStyle { name = n }).ToArray();
			go.SetActive(true);
		}
	}
}
