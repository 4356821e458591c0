/*
 * Each LateUpdate keeps this object two units above the current airplane, searching by name until
 * that airplane is found.
 */
using System;
using UnityEngine;

[Serializable]
public class Shadow : MonoBehaviour
{
    private Transform airplane;
    private Transform thisTransform;

    public virtual void LateUpdate()
    {
        if (airplane == null && GameObject.Find("Airplane" + Game.airplaneNumber))
        {
            airplane = GameObject.Find("Airplane" + Game.airplaneNumber).transform;
        }
        if (airplane != null)
        {
            // Done in LateUpdate so the airplane has already moved this frame.
            thisTransform.position = airplane.position + (Vector3.up * 2);
        }
    }

    public virtual void Start()
    {
        thisTransform = transform;
    }
}
