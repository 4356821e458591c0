/*
 * Gives a rigidbody buoyancy, using a ConstantForce added in Start. Below buoyancyPoint the upward
 * force grows with the square of the depth, horizontal velocity is opposed, and drag and angular
 * drag rise with that force. When randomForceFlag is set it also switches a "SurfaceContact"
 * particle emitter from a downward raycast and pushes the body with randomForce at most once per
 * ten seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Float : MonoBehaviour
{
    public float buoyancyPoint;
    public bool randomForceFlag;
    public Vector3 randomForce;
    public PhysicMaterial liquidPhysMat;
    [HideInInspector()]
    public string liquidType;
    private ConstantForce thisConstantForce;
    private Transform thisTransform;
    private Rigidbody thisRigidbody;
    private float randomForceTime;
    private ParticleEmitter surfaceContact;

    public virtual void Start()
    {
        thisConstantForce = (ConstantForce)gameObject.AddComponent(typeof(ConstantForce));
        thisTransform = transform;
        thisRigidbody = rigidbody;
    }

    public virtual void FixedUpdate()
    {
        if (randomForceFlag && surfaceContact == null)
        {
            // Looked up lazily and only when randomForceFlag is set; otherwise the emitter stays
            // null and the raycast block is skipped.
            surfaceContact = (ParticleEmitter)thisTransform.Find("SurfaceContact").gameObject.GetComponent(typeof(ParticleEmitter));
        }
        if (transform.position.y < buoyancyPoint)
        {
            // Depth 2 below buoyancyPoint gives an upward force of 4; x and z oppose velocity
            // scaled by the step time.
            thisConstantForce.force = new Vector3(-thisTransform.rigidbody.velocity.x * Time.deltaTime, Mathf.Pow(buoyancyPoint - transform.position.y, 2), -thisTransform.rigidbody.velocity.z * Time.deltaTime);
            thisRigidbody.drag = thisConstantForce.force.magnitude * Time.deltaTime;
            thisRigidbody.angularDrag = thisConstantForce.force.magnitude * Time.deltaTime;
        }
        if (surfaceContact != null)
        {
            RaycastHit rayInfo = new RaycastHit();
            int layerMask = 1 << 4 | 1 << 9;
            // Casts from one unit above the object down six units, hitting only layers 4 and 9.
            Physics.Raycast(thisTransform.position + Vector3.up, -Vector3.up, out rayInfo, 6, layerMask);
            surfaceContact.emit = false;
            if (rayInfo.transform != null)
            {
                // Emission turns on only when the hit collider uses exactly liquidPhysMat.
                if (rayInfo.transform.collider.sharedMaterial == liquidPhysMat)
                {
                    surfaceContact.emit = true;
                }
            }
            else
            {
                surfaceContact.emit = false;
            }
        }
        // Fires when more than 10 seconds have passed since the last push; randomForceTime starts
        // at 0, so the first push comes after 10 seconds of play.
        if (randomForceFlag && !(randomForceTime + 10 >= Time.time))
        {
            Debug.Log("Added force!");
            thisRigidbody.AddForce(randomForce);
            randomForceTime = Time.time;
        }
    }
}
