/*
 * Carries up to two untyped payload values for a panel, filled by one of three constructors; any
 * slot left unset stays null.
 */
using UnityEngine;

namespace UIFramework {
    /// <summary>
    /// 面板参数
    /// </summary>
    public class PanelData{

            public object data;
            public object data2;

            public PanelData() {

            }

            public PanelData(object mData) {
                this.data = mData;
            }

            public PanelData(object mData1, object mData2) {
                this.data = mData1;
                this.data2 = mData2;
            }
    }
}
