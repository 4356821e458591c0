// Engine stand-in: the joint data the soccer players' rigs are built from (no joint physics is simulated), and a
// material's float properties.
using System.Collections.Generic;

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
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string n, float v) => floats[n] = v;
	}
}
