/*
 * Deactivates its game object once it has been active longer than _time seconds; ResPlayer
 * reactivates it, restarts the timer and replays the assigned particle system.
 */
using UnityEngine;

/// <summary>
/// 特效激活管理
/// </summary>

public class ParticleSystemActive : MonoBehaviour {

    private float tempTime;
    public UnityEngine.ParticleSystem ps;
    public float _time = 5;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
    void Update()
    {
        tempTime += Time.deltaTime;
        if (tempTime > _time)
        {
            this.gameObject.SetActive(false);
        }
	}
	
    public float time{
        set
        {
            _time = value;
        }
        get
        {
            return _time;
        }
    }

    void OnEnable()
    {
        tempTime = 0; 
    }

	public void ResPlayer(){
		this.gameObject.SetActive (true);
		// Reset here too, because SetActive(true) on an already active object does not fire
		// OnEnable.
		tempTime = 0; 
		if(ps!=null){
			ps.Play();
		}
	}
}
