// Engine stand-in: the legacy effect components the flight scripts use (ParticleEmitter, ParticleRenderer,
// Projector) and ConstantForce, whose force the physics step (PhysicsStep.cs) applies. Nothing is drawn.
namespace UnityEngine
{
	public partial class ParticleEmitter : Component
	{
		public bool emit = true;
	}
	public partial class ParticleRenderer : Renderer { }
	public partial class Projector : Behaviour { }
	public partial class ConstantForce : Behaviour { public Vector3 force; }
}
