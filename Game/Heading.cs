/*
 * While this object touches anything, finds the scene's SimpleFlight once, then sets its coast to
 * 0 and its collidingTimer to the current time, on the first contact and on every step after.
 */
using System;
using UnityEngine;

[Serializable]
public class Heading : MonoBehaviour
{
    private SimpleFlight flightController;
    private int contactIndex;
    private Rigidbody thisRigidbody;

    public virtual void OnCollisionEnter(Collision info)
    {
        if (flightController == null)
        {
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        }
        flightController.coast = 0;
        flightController.collidingTimer = Time.time;
    }

    public virtual void OnCollisionStay(Collision info)
    {
        if (flightController == null)
        {
            flightController = (SimpleFlight)FindObjectOfType(typeof(SimpleFlight));
        }
        flightController.coast = 0;
        flightController.collidingTimer = Time.time;
    }

    public virtual void Start()
    {
        thisRigidbody = rigidbody;
    }
}
