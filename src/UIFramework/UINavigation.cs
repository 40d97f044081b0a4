using UnityEngine;

namespace UIFramework {
    /// <summary>
    /// Stateless helper. It returns false when curPanel is null, before lasePanel is looked at.
    /// </summary>
    public class UINavigation {

        /// <summary>
        /// 判断界面是否可以进入堆栈
        /// </summary>
        /// <returns><c>true</c>, if set navigation was caned, <c>false</c> otherwise.</returns>
        /// <param name="lasePanel">Lase panel.</param>
        /// <param name="curPanel">Current panel</param>
        public static bool CanSetNavigation(UIBasePanel lasePanel, UIBasePanel curPanel) {

            //只要调用此函数，这个界面必然需要加载
            if (curPanel == null)
                return false;

            //如果之前的界面已经存在
            if (lasePanel)
                return false;

            return false;
        }
    }
}
