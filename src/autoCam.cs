using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class autoCam : MonoBehaviour {

	public float maxDistance = 20;
	public float dSqr;
    
	
	private Transform m_ball;
	private BallScript BS;
	private Camera camcam;
    private Camera MC;

	IList<autoCam> cams = new List<autoCam>();
	
	
	
	void Start()
	{
        MC = Camera.main;
		cams = FindObjectsOfType<autoCam>();
		camcam = GetComponent<Camera>();
		camcam.enabled = false;


        // The ball is looked up after one second; until then LateUpdate returns early.
        this.Invoke("setmball", 1f); 
	}
	
	void LateUpdate()
	{	if (m_ball == null){
			return;
		}
		
		if  (BS.m_ballMode != BallScript.BallMode.ACTION)
		{	if (camcam.isActiveAndEnabled){
				camcam.enabled = false;
				MC.enabled = true;
			}
			return;
		}
		
		// Plain distance, not squared. Other autoCams read it, so they see the value from this
		// camera's last frame in ACTION mode.
		dSqr = Vector3.Distance(transform.position,m_ball.position);
        
		if (dSqr >= maxDistance)
		{
			if (camcam.enabled){
				MC.enabled = true;
			}
			camcam.enabled = false;
			
			return;
		}

		// Stays off if another camera is strictly nearer and inside its own range. Equal distances
		// leave both on, and this camera never matches itself.
		foreach (var currentCam in cams)
		{
			if (currentCam.dSqr < dSqr && currentCam.dSqr < currentCam.maxDistance )
			{	
				camcam.enabled = false;
				return;
			}
		}
		
		transform.rotation = Quaternion.LookRotation(m_ball.position - transform.position,Vector3.up);
		
		if (MC.enabled){
			MC.enabled = false;
		}
        		
		if (!camcam.enabled){
			camcam.enabled = true;
		}
		
	}

	void setmball(){

			m_ball = FindObjectOfType<BallScript> ().transform;
			BS = m_ball.GetComponent<BallScript> (); 

	}
    void OnDisable(){

        if  (BS != null && BS.m_ballMode != BallScript.BallMode.ACTION){
            MC.enabled = true;
        }
    }
	void OnDrawGizmosSelected()
	{
		Gizmos.DrawWireSphere(transform.position,maxDistance);
	}
}
