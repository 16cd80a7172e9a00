/*
 * Logs, on each physics step, the parent Rigidbody's velocity at this wheel's position.
 */
using UnityEngine;

public class TruckWheel : MonoBehaviour
{
    public int suspension;
    private Rigidbody rigid;

    void Start()
    {
        rigid = GetComponentInParent<Rigidbody>();
    }

    void FixedUpdate()
    {
        Vector3 vel = rigid.GetPointVelocity(transform.position);
        
        Debug.Log(vel);
    }
}
