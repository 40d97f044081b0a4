/*
 * On Start, registers this component with UIThreadEventMgr, then starts AutoCheckResource's
 * checks.
 */
using UnityEngine;

namespace Common
{
    public class CheckResources : MonoBehaviour {
        void Start() {
            UIThreadEventMgr.InitInUIThread(() => { return this; });

            AutoCheckResource.Check();
        }
    }
}
