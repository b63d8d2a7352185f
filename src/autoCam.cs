/*
 * Switches between the main camera and a set of ball-following cameras. While the ball is in
 * ACTION mode, an autoCam within maxDistance of the ball aims at it, turns itself on and turns the
 * main camera off, unless another autoCam is closer and within its own range.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class autoCam : MonoBehaviour {

	public float maxDistance = 20;
	public float dSqr;
    
	
	private Transform m_ball;
	private BallScript BS;
	private Camera m_camera;
    private Camera MC;

	IList<autoCam> cams = new List<autoCam>();
	
	
	
	void Start()
	{
        MC = Camera.main;
		cams = FindObjectsOfType<autoCam>();
		m_camera = GetComponent<Camera>();
		m_camera.enabled = false;


        // The ball is looked up after one second; until then LateUpdate returns early.
        this.Invoke("setmball", 1f); 
	}
	
	void LateUpdate()
	{	if (m_ball == null){
			return;
		}
		
		if  (BS.m_ballMode != BallScript.BallMode.ACTION)
		{	if (m_camera.isActiveAndEnabled){
				m_camera.enabled = false;
				MC.enabled = true;
			}
			return;
		}
		
		dSqr = Vector3.Distance(transform.position,m_ball.position);
        
		if (dSqr >= maxDistance)
		{
			if (m_camera.enabled){
				MC.enabled = true;
			}
			m_camera.enabled = false;
			
			return;
		}

		foreach (var currentCam in cams)
		{
			// With this camera 8 away and another 5 away, both inside 20, this one turns off. The
			// strict comparison leaves two cameras at equal distance both on.
			if (currentCam.dSqr < dSqr && currentCam.dSqr < currentCam.maxDistance )
			{	
				m_camera.enabled = false;
				return;
			}
		}
		
		transform.rotation = Quaternion.LookRotation(m_ball.position - transform.position,Vector3.up);
		
		if (MC.enabled){
			MC.enabled = false;
		}
        		
		if (!m_camera.enabled){
			m_camera.enabled = true;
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
