/*
 * Extension helpers for delegates: running and clearing an Action in one call, invoking each
 * subscriber of a multicast delegate separately, and adapting Actions to other delegate shapes.
 */
using System;

public static class DelegateExtension {
	/// <summary>
	/// Always returns null, so callers can write act = act.DoOnceNull() to run and clear a field in
	/// one statement.
	/// </summary>
	public static Action DoOnceNull(this Action act) {
		if(act != null) {
			act();
		}
		return null;
	}

	public static void RunSubDelegates(this Action act, Action<Exception> onError = null) {
		if(act != null){
			// Each invocation-list entry is invoked on its own, so a throwing subscriber is logged
			// and passed to onError while the rest still run.
			Delegate[] dels = act.GetInvocationList();
			foreach(var del in dels) {
				try {
					del.DynamicInvoke();
				} catch(Exception e) {
					GameDebug.LogException(e);
					if(onError != null) {
						onError(e);
					}
				}
			}
		}
	}

	public static void RunSubDelegates(this Delegate act, Action<Exception> onError, params object[] args) {
		if(act != null) {
			Delegate[] dels = act.GetInvocationList();
			foreach(var del in dels) {
				try {
					del.DynamicInvoke(args);
				} catch(Exception e) {
					GameDebug.LogException(e);
					if(onError != null) {
						onError(e);
					}
				}
			}
		}
	}

    public static void RunSubDelegates(this Delegate act, params object[] args) {
        RunSubDelegates(act, null, args);
    }

    public static void RunInNextFrame(this Action act, Action onFinished) {
        AsynUITask.Run(new Action[] { act, onFinished }, null);//等待接下来的帧运行
    }

    /// <summary>
    /// The returned delegate ignores its argument, and a null del makes it do nothing.
    /// </summary>
    public static Action<R> CastDelegate<R>(this Action del) {
        return (arg) =>
        {
            if (del != null)
            {
                del();
            }
        };
    }

    public static Func<T, FP.Dummy> Cast2Fun<T>(this Action<T> del) {
        return arg =>
        {
            del(arg);
            return null;
        };
    }

    public static Func<FP.Dummy> Cast2Fun(this Action del) {
        return () =>
        {
            del();
            return null;
        };
    }
}
