/*
 * Holding the right mouse button eases the camera's field of view toward zoom, and releasing it
 * eases back toward normal, at a rate set by smooth; nothing changes while Time.timeScale is zero.
 */
using UnityEngine;

public class zoom1 : MonoBehaviour {
    bool zoommed = false;
    public int zoom = 35;
    public int normal = 55; 
    public float smooth = 5; 
    
	void Start () {
	}
	// Update is called once per frame
	void Update ()
	{    RaycastHit hit;
		 Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		           
		        if (Physics.Raycast(ray, out hit, 3))
		        {
		            if (hit.collider.gameObject.tag == "PegarLampada")
		            {

		            }
		        }
		        if (Time.timeScale != 0)
		        {
		            if (Input.GetMouseButtonDown(1)) 
		            {
		                // Down and Up fire once each, so the flag holds while the button stays
		                // pressed.
		                zoommed = true;
		            }
		            else if(Input.GetMouseButtonUp(1))
		            {
		                zoommed = false;
		            }

		            if (zoommed)
		            {
		                // Each frame covers deltaTime*smooth of the remaining gap, e.g. 0.02*5 =
		                // 0.1, so from 55 toward 35 the first step gives 53.
		                GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime * smooth);
		            }

		            else
		            {
		                GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, normal, Time.deltaTime * smooth);
		            }
		        }
    
    }

}
