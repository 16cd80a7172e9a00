/*
 * Drives every HingeJoint on this object and its children as a motor wheel from
 * CrossInput.vertical, and steers the torot transforms from CrossInput.horizontal. Start sets each
 * motor's speed magnitude once. FixedUpdate then sets each motor's force and direction, and
 * re-aims each steering hinge, on every physics step.
 */
using UnityEngine;
public class Truck : MonoBehaviour {

    private HingeJoint[] wheels;
    public Transform[] torot;
    public float torque = 500.0f;
	void Start () {
        wheels = GetComponentsInChildren<HingeJoint>(); // get all wheels
        foreach (var motorwheel in wheels)
       {
            var motor = motorwheel.motor;
            // With torque 500 the target speed is 5000. Later steps only flip its sign.
            motor.targetVelocity = torque*10;
            motor.force = 0;
            motorwheel.motor = motor;
        }
	}




    void LateUpdate () {
    }
 
    void FixedUpdate () {
        // Force scales with the input's size, so zero vertical input leaves the motors with no force.
        float torqueVertical = torque* CrossInput.vertical;
        foreach (var motorwheel in wheels)
        {
            var motor = motorwheel.motor;
            motor.force = Mathf.Abs(torqueVertical);
            // Mathf.Sign returns 1 for zero, so with no input the motors keep the forward
            // direction.
            if (Mathf.Sign(torqueVertical) < 0){
                motor.targetVelocity = -Mathf.Abs(motor.targetVelocity);
            }else{
                motor.targetVelocity = Mathf.Abs(motor.targetVelocity);
            }
            motorwheel.motor = motor;
        }
        Quaternion steerRotation = Quaternion.Euler(0,30*CrossInput.horizontal,0);
        foreach(var steer in torot){
            HingeJoint hinge = steer.GetComponent<HingeJoint>();
            steer.parent.localRotation = steerRotation;
            // The parent's right axis is re-expressed in the wheel's local space so the hinge
            // spins around the turned axle.
            hinge.axis = steer.InverseTransformDirection(steer.parent.right);
        }

   
    }
	
}
