/*
 * Value type that bundles a panel's type and background-mask mode. Create returns Secondary with
 * no mask, the value UIBasePanel starts from.
 */
using UnityEngine;

namespace UIFramework {
    public struct UIPanelProperty {
        /// <summary>
        /// 界面类型
        /// </summary>
        public UIPanelType panelType;
        /// <summary>
        /// 背景mask类型
        /// </summary>
        public UIPanelBgMode bgMode;

        public static UIPanelProperty Create() {
            UIPanelProperty panel = new UIPanelProperty();
            panel.panelType = UIPanelType.Secondary;
            panel.bgMode = UIPanelBgMode.None;
            return panel;
        }
    }
}
