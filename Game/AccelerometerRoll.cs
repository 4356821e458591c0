/*
 * Tilts an aircraft model from the device accelerometer. Start caches the transform, finds the
 * control-surface children by name and starts Calibrate, which records the sign of the resting z
 * reading. Each Update turns sideways tilt (accel.x) into aileron and rudder deflection and a bank
 * around z, while keeping the current pitch and forcing yaw to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class AccelerometerRoll : MonoBehaviour
{
    private Transform thisTransform;
    private Rigidbody thisRigidbody;
    private Vector3 accel;
    private Vector3 accelOffset;
    private Vector3 euler;
    private float myPitch;
    private float pitchOffset;
    private float calibrationZ;
    private Transform aileronLeft;
    private Transform aileronRight;
    private Transform elevators;
    private Transform rudder;
    private Transform propeller;
    private Transform propellerBlur;

    public AccelerometerRoll()
    {
        euler = Vector3.zero;
    }

    /// <summary>
    /// Zeroes the rotation, then waits one physics step before sampling, so the reading is taken
    /// with the model level; calibrationZ's sign later chooses which Atan2 form Update uses.
    /// </summary>
    public virtual System.Collections.IEnumerator Calibrate()
    {
        thisTransform.localRotation = Quaternion.identity;
        yield return new WaitForFixedUpdate();
        calibrationZ = Input.acceleration.z;
        if (calibrationZ > 0)
        {
            // 57.29578 converts radians to degrees; with z > 0 the arguments are mirrored so the
            // pitch keeps the same sign whichever way the device faces.
            myPitch = -Mathf.Atan2(Input.acceleration.y, Input.acceleration.z) * 57.29578F;
        }
        else
        {
            myPitch = Mathf.Atan2(Input.acceleration.y, -Input.acceleration.z) * 57.29578F;
        }
        pitchOffset = myPitch;
    }

    public virtual void Start()
    {
        // thisTransform must be set before StartCoroutine, because Calibrate runs up to its first
        // yield at once and uses it.
        thisTransform = transform;
        thisRigidbody = rigidbody;
        StartCoroutine(Calibrate());
        aileronLeft = thisTransform.FindChild("Ctrl_Aileron_L");
        aileronRight = thisTransform.FindChild("Ctrl_Aileron_R");
        elevators = thisTransform.FindChild("Ctrl_Elevators");
        rudder = thisTransform.FindChild("Ctrl_Rudder");
        propeller = thisTransform.FindChild("Propeller");
        propellerBlur = thisTransform.FindChild("PropellerBlur");
    }

    public virtual float WrapAngle(float angleToWrap)
    {
        return 180 - angleToWrap;
    }

    public virtual void Update()
    {
        accel = Input.acceleration;
        if (calibrationZ > 0)
        {
            myPitch = -Mathf.Atan2(accel.y, accel.z) * 57.29578F;
        }
        else
        {
            myPitch = Mathf.Atan2(accel.y, -accel.z) * 57.29578F;
        }
        Vector3 aileronLeftAngles = aileronLeft.localEulerAngles;
        // Ailerons deflect in opposite directions: accel.x = 0.5 gives left -30, right +30 and
        // rudder -30 degrees.
        aileronLeftAngles.x = -accel.x * 60;
        aileronLeft.localEulerAngles = aileronLeftAngles;
        Vector3 aileronRightAngles = aileronRight.localEulerAngles;
        aileronRightAngles.x = accel.x * 60;
        aileronRight.localEulerAngles = aileronRightAngles;
        Vector3 rudderAngles = rudder.localEulerAngles;
        rudderAngles.y = -accel.x * 60;
        rudder.localEulerAngles = rudderAngles;
        euler.x = thisTransform.localEulerAngles.x;
        euler.y = 0;
        // With t = deltaTime*100 (about 1.67 at 60 fps) Mathf.Lerp clamps to 1, so euler.z jumps
        // straight to the target; at 0.5 tilt that is -45 degrees.
        euler.z = Mathf.Lerp(euler.z, -accel.x * 90, Time.deltaTime * 100);
        // The smoothing happens here: about a sixth of the remaining turn per frame at 60 fps.
        thisTransform.localRotation = Quaternion.Lerp(thisTransform.localRotation, Quaternion.Euler(euler), Time.deltaTime * 10);
    }
}
