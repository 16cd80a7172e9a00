/*
 * Turns a draggable UI handle into a virtual stick that feeds CrossInput's Horizontal and Pitch
 * axes. OnEnable records the rest position after two frames have ended. OnDrag measures the
 * pointer from that position, and OnEndDrag returns only the horizontal part to rest.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class YokePad : MonoBehaviour ,IEventSystemHandler,IDragHandler, IEndDragHandler
{
    public float max;
    public Vector2 pos;
    private Vector3 tmp;

    void Awake() {
        // Scales the travel limit from a 1280-wide reference, once.
        max *= Screen.width / 1280f;
    }

    void OnEnable() {
		
        StartCoroutine(init());
        
    }
    IEnumerator init() {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        pos = new Vector2(transform.position.x, transform.position.y);
        Debug.Log("acildi "+pos);
    }
    // Update is called once per frame
    void Update ()
    {
        
    }

    public void OnDrag(PointerEventData eventData)
    {
         Vector2 vel = eventData.position-pos;
         float x = Mathf.Clamp(vel.x, -max, max);
         float y = Mathf.Clamp(vel.y, -max, max);
 	     vel.x = pos.x + x;
 	    vel.y = pos.y + y;
    	   transform.position = vel;
        // For example, with max 150 and the pointer 300 right and 60 up, x clamps to 150,
        // horizontal is 1, pitch is 0.4 and the tilt is -10 degrees.
        float horizontal = x / max;
        float pitch = y / max;
        CrossInput.SetAxis("Horizontal", horizontal);
        CrossInput.SetAxis("Pitch", pitch);
        tmp = transform.localEulerAngles;
        tmp.z = horizontal * -10;
        transform.localEulerAngles = tmp;
       
     }

    public void OnEndDrag(PointerEventData eventData)
    {
		// The Y position and the Pitch axis keep their last values.
		tmp = transform.position;
		tmp.x = pos.x;
		transform.position = tmp;

		CrossInput.SetAxis("Horizontal", 0);
   		tmp = transform.localEulerAngles;
        tmp.z = 0;
        transform.localEulerAngles = tmp;
    }
}
