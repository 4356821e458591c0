/*
 * Flies an airplane by device tilt. Each frame Update reads the accelerometer and compares its
 * pitch with a calibrated offset. It turns that difference and the sideways tilt into angles for
 * the control-surface children and into rotation of the parent heading transform, then moves the
 * heading forward at a speed that eases toward the throttle. Start waits a quarter second, caches
 * children, cameras and shadow parts, and calls Calibrate; until it sets thisTransform, Update
 * does nothing. Short raycasts around the plane drive ground contact, spray and sound, and call
 * Crash, which breaks the plane into physics bodies once and shares state with the static Game
 * class.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SimpleFlight : MonoBehaviour
{
	/// <summary>
	/// Value that throttle eases back toward each frame, since Update lerps throttle to idle by
	/// deltaTime.
	/// </summary>
	public float idle = 100;
	/// <summary>
	/// Target speed that velocity eases toward; while turbo runs it is set to maxThrottle, and on
	/// the ground steering happens only while it exceeds 5.
	/// </summary>
	public float throttle = 5;
	/// <summary>
	/// Upper clamp on velocity and the throttle value held while turbo runs.
	/// </summary>
	public float maxThrottle = 150;
	/// <summary>
	/// Lower clamp on velocity: Update sets it to 0 while the short ground ray hits and to 5 once
	/// airborne, so speed can fall below 5 only on the ground.
	/// </summary>
	public float coast = 10;
	public bool dead;
	[HideInInspector]
	public float velocity;
	[HideInInspector]
	public float collidingTimer;
	[HideInInspector]
	public float useBrakeTime;
	[HideInInspector]
	public float useTurboTime;
	[HideInInspector]
	public bool usingTurbo;
	[HideInInspector]
	public bool turboMaxed;
	// Seconds a turbo burst runs; the turbo is then maxed for as long again.
	private const float turboLength = 3;
	public AudioClip turboSound;
	public AudioClip waterContactSound;
	public AudioClip lavaContactSound;
	public GameObject largeSplash;
	public GameObject largeLavaSplash;
	public GameObject explosion;
	public GameObject largeFlames;
	public Material waterContact;
	public Material lavaContact;
	public Material dirtContact;
	public Material grassContact;
	public Material roadContact;
	public PhysicMaterial physWater;
	public PhysicMaterial physLava;
	public PhysicMaterial physDirt;
	public PhysicMaterial physGrass;
	public PhysicMaterial physRoad;
	[HideInInspector]
	public GameObject[] cameras;
	[HideInInspector]
	public int cameraIndex;
	Projector shadowProjector;
	[HideInInspector]
	public Transform turboAudio;
	private ParticleEmitter surfaceContact;
	private ParticleRenderer contactRenderer;
	private TrailRenderer[] wingTrails;
	private ParticleSystem cloudParticles;
	private Vector3 contactNormal;
	[HideInInspector]
	public Transform thisTransform;
	private Rigidbody thisRigidbody;
	[HideInInspector]
	public Transform heading;
	private Vector3 accel;
	private Vector3 accelOffset;
	private Vector3 euler = Vector3.zero;
	/// <summary>
	/// Device pitch in degrees; pitchOffset holds the value captured by Calibrate and counts as
	/// level.
	/// </summary>
	private float myPitch;
	private float pitchOffset;
	/// <summary>
	/// The sign of accelerometer z at calibration picks which atan2 form gives the pitch, both in
	/// Calibrate and in Update.
	/// </summary>
	private float calibrationZ;
	private Transform aileronLeft;
	private Transform aileronRight;
	private Transform elevators;
	private Transform rudder;
	private Transform propeller;
	private Transform propellerBlur;
	private Transform aileronLeftShadow;
	private Transform aileronRightShadow;
	private Transform elevatorsShadow;
	private Transform rudderShadow;
	private Transform propellerShadow;
	/// <summary>
	/// Supplies liquidType and buoyancyPoint; Update retries GetComponent each frame until both it
	/// and the shadow projector are set.
	/// </summary>
	private Float floatComp;
	private float oldAltitude;
	/// <summary>
	/// Rest poses saved in Start and restored by Calibrate.
	/// </summary>
	private Quaternion originalRotation;
	private Quaternion originalCameraRotation;
	private Vector3 originalCameraPosition;

	public virtual void  Calibrate() 
	{
		//Calibrate the accelerometer
		if (thisTransform != null) {
			// The main camera is briefly parented to the plane so its saved local pose is applied
			// relative to the plane, then handed back to the heading at that world pose.
			cameras[0].transform.parent = thisTransform;
			cameras[0].transform.localRotation = originalCameraRotation;
			cameras[0].transform.localPosition = originalCameraPosition;
			cameras[0].transform.parent = thisTransform.parent;
			thisTransform.localRotation = originalRotation;
		}
		calibrationZ = Input.acceleration.z;
		// 57.29578 converts radians to degrees; e.g. y 0 and z -1 takes the else branch, atan2(0,
		// 1) = 0, so pitch 0.
		if (!(calibrationZ <= 0)) {
			myPitch = -Mathf.Atan2(Input.acceleration.y, Input.acceleration.z) * 57.29578f;
		}
		else {
			myPitch = Mathf.Atan2(Input.acceleration.y, -Input.acceleration.z) * 57.29578f;
		}
		// Taking the current pitch as the offset makes the elevator angle and pitch turn rate zero
		// while the device is held as it is now.
		pitchOffset = myPitch;
	}

	/// <summary>
	/// Marks the plane dead and, for a hit on layer 4 or 9, sets the Float liquid to water or lava
	/// at the hit height. A hit with no transform, such as the one passed by the height check in
	/// Update, skips that step.
	/// </summary>
	public virtual void  Crash(RaycastHit theHit) 
	{
		dead = true;
		if (theHit.transform != null && floatComp != null) {
			if (theHit.transform.gameObject.layer == 4) {
				floatComp.liquidType = "water";
				floatComp.buoyancyPoint = theHit.point.y;
			}
			if (theHit.transform.gameObject.layer == 9) {
				floatComp.liquidType = "lava";
				floatComp.buoyancyPoint = theHit.point.y;
			}
		}
		// Game.crashed makes the breakup run once per game; later calls only set dead and the
		// liquid.
		if (!Game.crashed && aileronLeftShadow != null) {
			MeshCollider meshcollider = null;
			Rigidbody rigidbody = null;
			aileronLeftShadow.gameObject.renderer.enabled = false;
			aileronRightShadow.gameObject.renderer.enabled = false;
			elevatorsShadow.gameObject.renderer.enabled = false;
			rudderShadow.gameObject.renderer.enabled = false;
			propellerShadow.gameObject.renderer.enabled = false;
			propellerBlur.gameObject.renderer.enabled = false;
			// Each of the five control parts is unparented, stored in Game.airplaneParts slots 0
			// to 4, and given Float, a convex collider and a rigidbody thrown forward and upward;
			// e.g. forward (0,0,1) at velocity 100 gives (0,100,100).
			propeller.parent = null;
			Game.airplaneParts[0] = propeller.gameObject;
			propeller.gameObject.AddComponent(typeof(Float));
			meshcollider = (MeshCollider)propeller.gameObject.AddComponent(typeof(MeshCollider));
			meshcollider.convex = true;
			rigidbody = (Rigidbody)propeller.gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.velocity = new Vector3(thisTransform.forward.x,1,thisTransform.forward.z) * velocity;
			rudder.parent = null;
			Game.airplaneParts[1] = rudder.gameObject;
			rudder.gameObject.AddComponent(typeof(Float));
			meshcollider = (MeshCollider)rudder.gameObject.AddComponent(typeof(MeshCollider));
			meshcollider.convex = true;
			rigidbody = (Rigidbody)rudder.gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.velocity = new Vector3(thisTransform.forward.x,1,thisTransform.forward.z) * velocity;
			elevators.parent = null;
			Game.airplaneParts[2] = elevators.gameObject;
			elevators.gameObject.AddComponent(typeof(Float));
			meshcollider = (MeshCollider)elevators.gameObject.AddComponent(typeof(MeshCollider));
			meshcollider.convex = true;
			rigidbody = (Rigidbody)elevators.gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.velocity = new Vector3(thisTransform.forward.x,1,thisTransform.forward.z) * velocity;
			aileronLeft.parent = null;
			Game.airplaneParts[3] = aileronLeft.gameObject;
			aileronLeft.gameObject.AddComponent(typeof(Float));
			meshcollider = (MeshCollider)aileronLeft.gameObject.AddComponent(typeof(MeshCollider));
			meshcollider.convex = true;
			rigidbody = (Rigidbody)aileronLeft.gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.velocity = new Vector3(thisTransform.forward.x,1,thisTransform.forward.z) * velocity;
			aileronRight.parent = null;
			Game.airplaneParts[4] = aileronRight.gameObject;
			aileronRight.gameObject.AddComponent(typeof(Float));
			meshcollider = (MeshCollider)aileronRight.gameObject.AddComponent(typeof(MeshCollider));
			meshcollider.convex = true;
			rigidbody = (Rigidbody)aileronRight.gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.velocity = new Vector3(thisTransform.forward.x,1,thisTransform.forward.z) * velocity;
			// The body gets the same treatment; floatComp now points at this new Float, and slot 5
			// holds the explosion.
			meshcollider = (MeshCollider)gameObject.AddComponent(typeof(MeshCollider));
			floatComp = (Float)gameObject.AddComponent(typeof(Float));
			meshcollider.convex = true;
			rigidbody = (Rigidbody)gameObject.AddComponent(typeof(Rigidbody));
			rigidbody.velocity = new Vector3(thisTransform.forward.x,1,thisTransform.forward.z) * velocity;
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			rigidbody.mass = 1;
			Game.airplaneParts[5] = (GameObject)(GameObject.Instantiate(explosion, thisTransform.position, thisTransform.rotation));
			GameObject flames = (GameObject)(GameObject.Instantiate(largeFlames, thisTransform.position, thisTransform.rotation));
			flames.transform.parent = thisTransform;
			propeller.audio.Stop();
			audio.Stop();
			// With velocity zeroed and Game.crashed set, Update stops flying after its crash
			// checks.
			velocity = 0;
			surfaceContact.emit = false;
			surfaceContact.audio.Stop();
			Game.crashed = true;
		}
	}

	/// <summary>
	/// Turns back on the shared shadow projector, which Update switches off while the plane is
	/// below the liquid surface.
	/// </summary>
	public virtual void  OnDestroy()
	{
		if (shadowProjector != null) {
			shadowProjector.enabled = true;
		}
	}

	public virtual void Update() 
	{
		if (thisTransform == null) { return; }
		// The projector is searched for by name every frame until it is found.
		if (shadowProjector == null && GameObject.Find("AirplaneShadowProjector")) {
			shadowProjector = (Projector)(GameObject.Find("AirplaneShadowProjector").GetComponent(typeof(Projector)));
		}
		//Find the stationary third-person camera and point it at this airplane
		if (cameras[2] == null && GameObject.Find("cameraThirdPersonStationary") != null && Game.stationaryCamera == null) {
			cameras[2] = GameObject.Find("cameraThirdPersonStationary");
			Game.stationaryCamera = cameras[2];
			cameras[2].SendMessage("SetTarget", thisTransform);
			cameras[2].SetActive(false);
		} else if (cameras[2] == null && Game.stationaryCamera != null) {
			Game.stationaryCamera.SetActive(true);
			cameras[2] = Game.stationaryCamera;
			cameras[2].SendMessage("SetTarget", thisTransform);
			cameras[2].SetActive(false);
		}
		//Use the floating script to determine if the aircraft is in water or lava and toggle the contact effects and shadow accordingly
		if (floatComp != null && shadowProjector != null) {
			// The one-unit gap between the entry height and the exit height keeps these two
			// branches from alternating at the surface.
			if (thisTransform.position.y <= floatComp.buoyancyPoint && shadowProjector.enabled == true) {
				if (floatComp.liquidType == "water") {
					contactRenderer.material = waterContact;
				}
				if (floatComp.liquidType == "lava") {
					contactRenderer.material = lavaContact;
				}
				surfaceContact.emit = true;
				shadowProjector.enabled = false;
			} else if (thisTransform.position.y >= floatComp.buoyancyPoint+1 && shadowProjector.enabled == false) {
				if (floatComp.liquidType == "water") {
					Instantiate(largeSplash, new Vector3(thisTransform.position.x, floatComp.buoyancyPoint, thisTransform.position.z), Quaternion.identity);
				}
				if (floatComp.liquidType == "lava") {
					Instantiate(largeLavaSplash, new Vector3(thisTransform.position.x, floatComp.buoyancyPoint, thisTransform.position.z), Quaternion.identity);
				}
				shadowProjector.enabled = true;
			}
		} else {
			floatComp = (Float)gameObject.GetComponent(typeof(Float));
		}
		if (cloudParticles != null) {
			// Cloud particles on the heading play only above height 250.
			if (transform.position.y > 250)
				cloudParticles.Play();
			else cloudParticles.Stop();
		}
		// Calibration repeats every frame during the first second of the level, which after
		// Start's delay means roughly from 0.25 s to 1 s.
		if (Time.timeSinceLevelLoad < 1) {
			Calibrate();
		}
		float deltaAlt = Mathf.Abs(heading.position.y - oldAltitude);
		oldAltitude = heading.position.y;
		// Pitch rises with vertical speed: 0.5 units per frame at deltaTime 0.02 is 25 units/s,
		// /100 = 0.25, pitch 1.25; capped at 1.5.
		propeller.audio.pitch = 1 + Mathf.Clamp(deltaAlt / Time.deltaTime / 100, 0, 0.5f);
		//Turn on ground contacts if the gameObject should be touching the ground
		RaycastHit hit = new RaycastHit();
		int aircraftMask = 785;
		// A 3-unit ray down from one unit above marks ground contact; the landing sound plays only
		// on layers 0 or 8 and only if the last contact was over 2 s ago.
		Physics.Raycast(thisTransform.position + Vector3.up, -Vector3.up, out hit, 3, aircraftMask);
		if (hit.transform != null) {
			if (!(collidingTimer + 2 >= Time.time) && audio.enabled) {
				if (hit.transform.gameObject.layer == 0 || hit.transform.gameObject.layer == 8) {
					if (!audio.isPlaying)
						audio.Play();
				}
			}
			collidingTimer = Time.time;
			contactNormal = hit.normal;
			coast = 0;
		}
		// A 6-unit ray picks spray and sound from the hit collider's physic material above speed
		// 5; emission is reset first so it stops when nothing matches.
		Physics.Raycast(thisTransform.position + Vector3.up, -Vector3.up, out hit, 6, aircraftMask);
		surfaceContact.emit = false;
		if (hit.transform != null) {
			if (!(velocity <= 5)) {
				PhysicMaterial contactMaterial = hit.transform.collider.sharedMaterial;
				if (contactMaterial == physLava) {
					surfaceContact.audio.clip = lavaContactSound;
					if (!surfaceContact.audio.isPlaying)
						surfaceContact.audio.Play();
					contactRenderer.material = lavaContact;
					surfaceContact.emit = true;
				} else if (contactMaterial == physWater) {
					surfaceContact.audio.clip = waterContactSound;
					if (!surfaceContact.audio.isPlaying)
						surfaceContact.audio.Play();
					contactRenderer.material = waterContact;
					surfaceContact.emit = true;
				} else if (contactMaterial == physDirt) {
					contactRenderer.material = dirtContact;
					surfaceContact.emit = true;
				}
			} else {
				surfaceContact.emit = false;
				surfaceContact.audio.Stop();
			}
		} else {
			surfaceContact.audio.clip = null;
		}
		// Rays up (3), to each side (2.5) and back (2) crash on any hit in the mask.
		Physics.Raycast(thisTransform.position + thisTransform.up, thisTransform.up, out hit, 3, aircraftMask);
		if (hit.transform != null) {
			Crash(hit);
		}
		Physics.Raycast(thisTransform.position + thisTransform.right, thisTransform.right, out hit, 2.5f, aircraftMask);
		if (hit.transform != null) {
			Crash(hit);
		}
		Physics.Raycast(thisTransform.position - thisTransform.right, -thisTransform.right, out hit, 2.5f, aircraftMask);
		if (hit.transform != null) {
			Crash(hit);
		}
		// The forward ray reaches further with speed; e.g. velocity 100 and fixedDeltaTime 0.02
		// give 1 + 8 = 9 units.
		Physics.Raycast(thisTransform.position, thisTransform.forward * velocity, out hit, 1 + velocity * Time.fixedDeltaTime * 4, aircraftMask);
		if (hit.transform != null && !Game.crashed) {
			Crash(hit);
		}
		Physics.Raycast(thisTransform.position - thisTransform.forward, -thisTransform.forward, out hit, 2, aircraftMask);
		if (hit.transform != null) {
			Crash(hit);
		}
		// After a crash, camera 0 or 2 keeps facing the wreck and the flight code below is
		// skipped.
		if (Game.crashed) {
			if (cameraIndex == 0 || cameraIndex == 2) {
				cameras[cameraIndex].transform.LookAt(thisTransform);
			}
			return;
		}
		accel = Input.acceleration;
		if (!(calibrationZ <= 0)) {
			myPitch = -Mathf.Atan2(accel.y, accel.z) * 57.29578f;
		}
		else {
			myPitch = Mathf.Atan2(accel.y, -accel.z) * 57.29578f;
		}
		// Ailerons and rudder turn 60 degrees per unit of sideways tilt, e.g. accel.x 0.5 gives 30
		// degrees, the ailerons in opposite directions.
		float controlAileronLeft = -accel.x * 60;
		Vector3 localEulerAngles = aileronLeft.localEulerAngles;
		localEulerAngles.x = controlAileronLeft;
		aileronLeft.localEulerAngles = localEulerAngles;
		float controlAileronRight = (accel.x * 60);
		localEulerAngles = aileronRight.localEulerAngles;
		localEulerAngles.x = controlAileronRight;
		aileronRight.localEulerAngles = localEulerAngles;
		// This equals pitchOffset - myPitch; e.g. pitch 10 with offset 0 gives 170 - 180 = -10
		// degrees.
		float controlElevators = (WrapAngle(myPitch) - WrapAngle(pitchOffset));
		localEulerAngles = elevators.localEulerAngles;
		localEulerAngles.x = controlElevators;
		elevators.localEulerAngles = localEulerAngles;
		float controlRudder = -accel.x * 60;
		localEulerAngles = rudder.localEulerAngles;
		localEulerAngles.y = controlRudder;
		rudder.localEulerAngles = localEulerAngles;
		float pitching = Mathf.Abs(Mathf.DeltaAngle(WrapAngle(myPitch), WrapAngle(pitchOffset)))/1800;
		float yawing = Mathf.Abs(accel.x)/20;
		float forwarding = velocity/100;
		float engineVibration = forwarding * 10;
		// The local z offset grows with speed, e.g. 10 units at velocity 100.
		Vector3 localPosition = thisTransform.localPosition;
		localPosition.z = engineVibration;
		thisTransform.localPosition = localPosition;
		propeller.Rotate(0, 0, velocity * Time.deltaTime * 50);
		propellerShadow.Rotate(0, 0, velocity * Time.deltaTime * 50);
		propellerBlur.Rotate(0, 0, velocity * Time.deltaTime * 10);
		propellerBlur.gameObject.renderer.material.SetColor("_TintColor", new Color(0.2f,0.2f,0.2f, Mathf.Clamp(velocity * 0.1f, 0, 0.5f)));
		// Trail alpha is clamped to 0..0.1; level flight at velocity 20 gives 0 + 0 + (0.2 - 0.2)
		// = 0, so trails vanish at low speed.
		float trailStrength = (pitching + yawing + (forwarding - 0.2f));
		for (int i = 0; i < wingTrails.Length; i++) {
			wingTrails[i].gameObject.renderer.material.SetColor("_TintColor", new Color(255,255,255, Mathf.Clamp(trailStrength, 0, 0.1f)));
		}
		float targetAccel;
		// Airborne: the heading turns unless forward.y is already at least 0.25 either way, at 200
		// deg/s per 90 degrees of pitch difference and per unit of tilt; e.g. a difference of -10
		// gives about 22 deg/s. The roll eases back to 0 only when upright.
		if (!(collidingTimer + 0.10f >= Time.time)) {
			if (!(Mathf.Abs(heading.forward.y) >= 0.25f)) {
				if (!(heading.up.y <= 0)) {
					heading.Rotate((WrapAngle(myPitch) - WrapAngle(pitchOffset))/90 * -200 * Time.deltaTime, accel.x * 200 * Time.deltaTime, Mathf.DeltaAngle(heading.eulerAngles.z, 0) * Time.deltaTime);
				} else {
					heading.Rotate((WrapAngle(myPitch) - WrapAngle(pitchOffset))/90 * -200 * Time.deltaTime, accel.x * 200 * Time.deltaTime, 0);
				}
			}
			// targetAccel is the lerp rate toward throttle: half as fast when throttle is exactly
			// 0.
			if (throttle == 0) {
				targetAccel = 0.5f;
			} else {
				targetAccel = 1;
			}
			coast = 5;
		} else {
			// On the ground, steering needs throttle above 5 and coast stays at the 0 set by the
			// ray.
			if (throttle > 5) {
				if (!(Mathf.Abs(heading.forward.y) >= 0.25f)) {
					if (!(heading.up.y <= 0)) {
						heading.Rotate((WrapAngle(myPitch) - WrapAngle(pitchOffset))/90 * -200 * Time.deltaTime, accel.x * 200 * Time.deltaTime, Mathf.DeltaAngle(heading.eulerAngles.z, 0) * Time.deltaTime);
					} else {
						heading.Rotate((WrapAngle(myPitch) - WrapAngle(pitchOffset))/90 * -200 * Time.deltaTime, accel.x * 200 * Time.deltaTime, 0);
					}
				}
			}
			if (throttle == 0) {
				targetAccel = 0.5f;
			} else {
				targetAccel = 1;
			}
		}
		// Turbo holds the throttle at maxThrottle from useTurboTime for turboLength seconds, then it
		// is maxed (turbo_Click won't start it) for as long again while the throttle fades.
		if (usingTurbo || turboMaxed) {
			// E.g. useTurboTime 10: turbo runs until 13, stays maxed until 16, then both flags are
			// false and this block is skipped until turbo starts again.
			usingTurbo = Time.time < useTurboTime + turboLength;
			turboMaxed = !usingTurbo && Time.time < useTurboTime + 2 * turboLength;
		}
		if (usingTurbo)
			throttle = maxThrottle;
		// E.g. velocity 100, throttle 150, deltaTime 0.02, rate 1: 100 + 50 * 0.02 = 101, then
		// clamped to coast..maxThrottle.
		velocity = Mathf.Clamp(Mathf.Lerp(velocity, throttle, Time.deltaTime * targetAccel), coast, maxThrottle);
		Game.velocity = velocity;
		// Forward motion is applied to heading, not to this transform.
		heading.Translate(Vector3.forward * velocity * Time.deltaTime);
		// Damping is 90 right after ground contact and falls to 0 over one second; 0.5 s later it
		// is 45, so the tilt uses half its range.
		float collisionDamping = collidingTimer + 1 - Time.time;
		if (!(collisionDamping >= 0)) {
			collisionDamping = 0;
		}
		collisionDamping *= 90;
		// Once deltaTime * 100 reaches 1, Mathf.Lerp clamps and euler goes straight to its target;
		// the visible smoothing comes from the Quaternion.Lerp at deltaTime * 10.
		euler.x = Mathf.Lerp(euler.x, (myPitch/90 * (90-collisionDamping)) * 0.2f, Time.deltaTime * 100);
		euler.y = 0;
		euler.z = Mathf.Lerp(euler.z, -accel.x * (90-collisionDamping), Time.deltaTime * 100);
		thisTransform.localRotation = Quaternion.Lerp(thisTransform.localRotation, Quaternion.Euler(euler), Time.deltaTime * 10);
		// Throttle falls back toward idle every frame, so any raise fades unless renewed.
		throttle = Mathf.Lerp(throttle, idle, Time.deltaTime);
		if (Game.outOfTime) {
			cameras[cameraIndex].transform.LookAt(thisTransform);
		}
		if (thisTransform.position.y <= 0) {
			// hit here is what the backward ray returned, possibly with no transform.
			Crash(hit);
		}
		// The world wraps in x and z between -3700 and 6300, a 10000-unit span, by moving the
		// heading to the opposite edge.
		if (thisTransform.parent.position.z < -3700) {
			Vector3 pos = thisTransform.parent.position;
			pos.z = 6300;
			thisTransform.parent.position = pos;
		}
		if (thisTransform.parent.position.z > 6300) {
			Vector3 pos = thisTransform.parent.position;
			pos.z = -3700;
			thisTransform.parent.position = pos;
		}
		if (thisTransform.parent.position.x < -3700) {
			Vector3 pos = thisTransform.parent.position;
			pos.x = 6300;
			thisTransform.parent.position = pos;
		}
		if (thisTransform.parent.position.x > 6300) {
			Vector3 pos = thisTransform.parent.position;
			pos.x = -3700;
			thisTransform.parent.position = pos;
		}
	}

	/// <summary>
	/// Coroutine that waits 0.25 s, caches child parts, shadow parts, effects and cameras, records
	/// rest poses and the airplane number, and calls Calibrate last because it needs cameras[0] and
	/// the saved camera pose.
	/// </summary>
	public virtual IEnumerator Start() 
	{
		yield return new WaitForSeconds(0.25f);
		this.thisTransform = transform;
		this.thisRigidbody = rigidbody;
		this.heading = transform.parent;
		this.originalRotation = this.thisTransform.localRotation;
		Game.currentHeading = heading.gameObject;
		this.aileronLeft = thisTransform.FindChild("Ctrl_Aileron_L");
		this.aileronRight = thisTransform.FindChild("Ctrl_Aileron_R");
		this.elevators = thisTransform.FindChild("Ctrl_Elevators");
		this.rudder = thisTransform.FindChild("Ctrl_Rudder");
		this.propeller = thisTransform.FindChild("Propeller");
		this.propellerBlur = thisTransform.FindChild("PropellerBlur");
		// Shadow parts are found by name in the whole scene, not under this plane.
		this.aileronLeftShadow = GameObject.Find("Ctrl_Aileron_LShadow").transform;
		this.aileronRightShadow = GameObject.Find("Ctrl_Aileron_RShadow").transform;
		this.elevatorsShadow = GameObject.Find("Ctrl_ElevatorsShadow").transform;
		this.rudderShadow = GameObject.Find("Ctrl_RudderShadow").transform;
		this.propellerShadow = GameObject.Find("PropellerShadow").transform;
		int i = 0;
		UnityScript.Lang.Array wingTrailsArray = new UnityScript.Lang.Array();
		// Each child whose name contains "trail" (case-sensitive) adds its TrailRenderer.
		for (; i < thisTransform.childCount; i++) {
			if (thisTransform.GetChild(i).name.Contains("trail")) {
				wingTrailsArray.Push((TrailRenderer)thisTransform.GetChild(i).GetComponent(typeof(TrailRenderer)));
			}
		}
		wingTrails = ((TrailRenderer[])(wingTrailsArray.ToBuiltin(typeof(TrailRenderer))));
		this.cloudParticles = thisTransform.parent.particleSystem;
		this.surfaceContact = (ParticleEmitter)(thisTransform.Find("aircraftSurfaceContact").gameObject.GetComponent(typeof(ParticleEmitter)));
		this.contactRenderer = (ParticleRenderer)(thisTransform.Find("aircraftSurfaceContact").gameObject.GetComponent(typeof(ParticleRenderer)));
		// Slot 2 stays null here; Update fills it.
		cameras = new GameObject[3];
		cameras[0] = Camera.main.gameObject;
		cameras[1] = thisTransform.Find("cameraFirstPerson").gameObject;
		//save position and rotation from initial camera for use later
		cameras[0].transform.parent = thisTransform;
		originalCameraRotation = cameras[0].transform.localRotation;
		originalCameraPosition = cameras[0].transform.localPosition;
		cameras[0].transform.parent = thisTransform.parent;
		Game.camera = cameras[cameraIndex];
		this.turboAudio = thisTransform.Find("TurboAudio");
		cameras[1].SetActive(false);
		thisTransform.parent.gameObject.name =  transform.parent.gameObject.name.Replace("(Clone)", string.Empty);
		//Store the number of this airplane, taken from its object name, in a static variable of the game script
		Game.airplaneNumber = System.Convert.ToInt32(gameObject.name.Replace("Airplane", string.Empty));
		Calibrate();
	}

	/// <summary>
	/// Returns 180 minus the angle, so a difference of two results reverses the originals, e.g.
	/// WrapAngle(10) - WrapAngle(0) = -10.
	/// </summary>
	public virtual float WrapAngle(float angleToWrap) 
	{
		return 180 - angleToWrap;
	}

}
