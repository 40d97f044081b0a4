/*
 * Restarts this object's particle system every delayTime seconds by stopping and replaying it,
 * counting time across frames.
 */
using UnityEngine;

public class PSLoopPlay : MonoBehaviour 
{
	private float lastTime = 0;
	public float delayTime = 10;
	
	void Update () 
	{
		lastTime += Time.deltaTime;
		if(lastTime>delayTime){
			// The timer goes back to zero, so any overshoot past delayTime is dropped.
			lastTime = 0;
			try {
            	this.gameObject.GetComponent<ParticleSystem>().Stop();
            	this.gameObject.GetComponent<ParticleSystem>().Play();
			} catch (System.Exception ex) {
				OutLog.LogError (ex.Message, ex.StackTrace);
			}
		}
	}
}
