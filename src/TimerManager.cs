/*
 * Two timer managers each add themselves to the shared static timerList when constructed and
 * forward IAnimatable.AdvanceTime to their base AdvanceTime. TimerManager counts milliseconds from
 * RealTime.time, TimerScaleManager from Unity's Time.time, which follows Time.timeScale.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimerManager : TimerBaseManager<TimerManager>,IAnimatable {
    /// <summary>
    /// 需要刷新的计时器列表
    /// </summary>
    public static List<IAnimatable> timerList = new List<IAnimatable>(); 

    /// <summary>
    /// Server time in milliseconds, read by TimerUtils for countdowns and clock text.
    /// </summary>
    public static long serviceTime;

    public TimerManager() {
        timerList.Add(this);
    }

    public override long currentTime {
        get { return (long)(RealTime.time * 1000); }
    }

    public static void RemoveTimer(IAnimatable timerMgr) {
        timerList.Remove(timerMgr);
    }

    #region Game Logic

    void IAnimatable.AdvanceTime() {
        this.AdvanceTime();
    }

    #endregion
}

public class TimerScaleManager : TimerBaseManager<TimerScaleManager>, IAnimatable
{
	public TimerScaleManager() {
		TimerManager.timerList.Add(this);
	}
	
	public override long currentTime {
		get { return (long)(Time.time * 1000); }
	}
	
	#region Game Logic
	
	void IAnimatable.AdvanceTime() {
		this.AdvanceTime();
	}

	#endregion
}
