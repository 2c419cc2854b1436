/*
 * Averages per-frame frame-rate samples over updateInterval seconds and posts the result to
 * DebugHUD under the FPS category.
 */
using System;
using UnityEngine;

/*
* FPS counter, reports the averaged frame rate to DebugHUD.
*/

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f; 
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
 
	private void Start()
	{
		timeleft = updateInterval; 
	} 
 
	private void Update() 
	{ 
		timeleft -= Time.deltaTime; 
		// Samples are scaled by timeScale. A zero-length frame adds nothing but still counts
		// toward the average.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0; 
		++frames; 
 
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			string format = String.Format("{0:F2} FPS",fps); 
			
			DebugHUD.Log("FPS", format);
			
			timeleft = updateInterval; 
			accum = 0.0F; 
			frames = 0; 
		} 
	} 
}
