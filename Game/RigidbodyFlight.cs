/*
 * Flies an aircraft from the accelerometer, reading y for roll and x for pitch. Start caches
 * components, finds control surfaces and runs Calibrate, which stores the resting pitch as
 * pitchOffset. Each FixedUpdate deflects the surfaces, eases roll and pitch toward targets limited
 * to 45 degrees, writes the rotation directly and sets a velocity along forward. OnCollisionStay
 * marks upward-facing contacts, and for one second afterwards the tilt limit shrinks toward zero.
 */
using System;
using UnityEngine;

[Serializable]
public class RigidbodyFlight : MonoBehaviour
{
    public float idle;
    public float throttle;
    public float velocity;
    private Transform thisTransform;
    private Rigidbody thisRigidbody;
    private Vector3 accel;
    private Vector3 accelOffset;
    private float collidingTimer;
    private Vector3 euler;
    private float myPitch;
    private float pitchOffset;
    private float calibrationZ;
    private Transform aileronLeft;
    private Transform aileronRight;
    private Transform elevators;
    private Transform rudder;

    public RigidbodyFlight()
    {
        idle = 10;
        throttle = 10;
        euler = Vector3.zero;
    }

    public virtual System.Collections.IEnumerator Calibrate()
    {
        thisTransform.localRotation = Quaternion.identity;
        yield return new WaitForFixedUpdate();
        calibrationZ = Input.acceleration.z;
        if (calibrationZ > 0)
        {
            myPitch = -Mathf.Atan2(Input.acceleration.x, Input.acceleration.z) * 57.29578F;
        }
        else
        {
            myPitch = Mathf.Atan2(Input.acceleration.x, -Input.acceleration.z) * 57.29578F;
        }
        pitchOffset = myPitch;
    }

    public virtual void FixedUpdate()
    {
        // For the first second after load, Calibrate restarts every physics step, so the resting
        // pitch is re-sampled (and the rotation zeroed) until the level has settled.
        if (Time.timeSinceLevelLoad < 1)
        {
            StartCoroutine(Calibrate());
        }
        accel = Input.acceleration;
        Vector3 aileronLeftAngles = aileronLeft.localEulerAngles;
        aileronLeftAngles.x = accel.y * 45;
        aileronLeft.localEulerAngles = aileronLeftAngles;
        Vector3 aileronRightAngles = aileronRight.localEulerAngles;
        aileronRightAngles.x = -accel.y * 45;
        aileronRight.localEulerAngles = aileronRightAngles;
        Vector3 elevatorAngles = elevators.localEulerAngles;
        elevatorAngles.x = accel.x * 45;
        elevators.localEulerAngles = elevatorAngles;
        Vector3 rudderAngles = rudder.localEulerAngles;
        rudderAngles.y = accel.y * 45;
        rudder.localEulerAngles = rudderAngles;
        if (calibrationZ > 0)
        {
            myPitch = -Mathf.Atan2(accel.x, accel.z) * 57.29578F;
        }
        else
        {
            myPitch = Mathf.Atan2(accel.x, -accel.z) * 57.29578F;
        }
        euler.y = transform.localRotation.eulerAngles.y;
        // Seconds left in the one-second window after the last upward contact, clamped at 0 and
        // scaled to degrees: a contact 0.5 s ago gives 22.5, capping tilt at 22.5 instead of 45.
        float collisionDamping = collidingTimer + 1 - Time.time;
        if (!(collisionDamping >= 0))
        {
            collisionDamping = 0;
        }
        collisionDamping *= 45;
        euler.z = Mathf.Lerp(euler.z, accel.y * (45 - collisionDamping), 0.1F);
        // The two WrapAngle calls reduce to (myPitch - pitchOffset); tilting 30 degrees past
        // calibration with no damping targets 30/90*45 = 15 degrees.
        euler.x = Mathf.Lerp(euler.x, (WrapAngle(myPitch) - WrapAngle(pitchOffset)) / 90 * -1 * (45 - collisionDamping), 0.1F);
        thisTransform.localRotation = Quaternion.Euler(euler);
        thisRigidbody.angularVelocity = new Vector3(accel.x * Time.deltaTime, 0, accel.y * Time.deltaTime);
        // Speed is always one unit per second along the nose, overwriting any velocity the physics
        // step produced.
        thisRigidbody.velocity = thisTransform.forward;
    }

    public virtual void OnCollisionStay(Collision collision)
    {
        // Only contacts whose normal points mostly up (y above 0.75, within about 41 degrees of
        // vertical) start the damping window.
        if (collision.contacts[0].normal.y > 0.75F)
        {
            collidingTimer = Time.time;
        }
    }

    public virtual void Start()
    {
        thisTransform = transform;
        thisRigidbody = rigidbody;
        StartCoroutine(Calibrate());
        aileronLeft = thisTransform.FindChild("Ctrl_Aileron_L");
        aileronRight = thisTransform.FindChild("Ctrl_Aileron_R");
        elevators = thisTransform.FindChild("Ctrl_Elevators");
        rudder = thisTransform.FindChild("Ctrl_Rudder");
    }

    public virtual float WrapAngle(float angleToWrap)
    {
        return 180 - angleToWrap;
    }
}
