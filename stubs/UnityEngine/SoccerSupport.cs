// Engine stand-in: the joint data the soccer players' rigs are built from (no joint physics is simulated), and
// Material.SetFloat, which keeps nothing (nothing is drawn).

namespace UnityEngine
{
	public partial class Joint : Component
	{
		public Rigidbody connectedBody;
		public bool autoConfigureConnectedAnchor = true;
	}
	public partial class ConfigurableJoint : Joint { }

	public partial class Material
	{
		public void SetFloat(string n, float v) { }
	}
}
