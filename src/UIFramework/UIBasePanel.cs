/*
 * Base MonoBehaviour for an NGUI panel. It wires Unity lifecycle callbacks to overridable hooks
 * and routes show, hide and destroy requests through UIManager. Awake makes sure a UIPanel
 * component exists and then runs the setup hooks in a fixed order. Start binds an optional
 * ClosedBtn child and then calls AddDelegate. Visibility (_isShown, through
 * SetShowPanel/SetHidePanel) and interactivity (_isLock, through Active/Deactive) are tracked
 * separately, and each is guarded so that repeated calls do nothing. Assigning panelData forwards
 * the array to the InitData overload that matches its length.
 */
using UnityEngine;

namespace UIFramework {
    /// <summary>
    /// 整个界面管理
    /// </summary>
    public class UIBasePanel : MonoBehaviour {
        /// <summary>
        /// Starts as Invaild, and Show does nothing until an ID is assigned.
        /// </summary>
        protected EPanelID currentEPanelId = EPanelID.Invaild;

        private bool _isShown = false;
        private bool _hasMask = false;

        /// <summary>
        /// Invoked from Active when the panel unlocks. RemoveObserver fires from SetHidePanel and
        /// DestroyObserver from OnDestroyPanelObject, each only if non-null.
        /// </summary>
        public EventDelegate.Callback AddObserver;
        public EventDelegate.Callback RemoveObserver;
        public EventDelegate.Callback DestroyObserver;

        /// <summary>
        /// 因为弹窗的固定逻辑通过栈实现，当初始化完成后，得到UI的上一个界面，当将ui摧毁时，可以回归到原先的界面
        /// </summary>
        [HideInInspector]
        public UIBasePanel lastPanel;

        /// <summary>
        /// 锁界面，因为切换场景时没有处理好，会造成界面的点击，造成拨打等操作
        /// 主要用户按钮的OnClick和PressState
        /// </summary>
        private bool _isLock = true;
        /// <summary>
        /// Combined with the panel type in CanSetNavigation, so clearing it opts a First panel out
        /// of navigation; setting it true never makes a non-First panel return true.
        /// </summary>
        private bool _canSetNavigation = true;

        //默认1,为原始深度
        private int _minDepth = 1;
        private int _maxDepth = 1;

        //直接赋予默认值或者在InitPanelProperty中修改都行
        public UIPanelProperty m_PanelProperty = UIPanelProperty.Create();
        private object[] _panelData;

        public object[] panelData {
            get { return _panelData; }
            set
            {
                // Every assignment, including re-assigning the same array, dispatches to InitData.
                // A null or empty array is stored, but no overload is called.
                _panelData = value;
                InitData(_panelData);
            }
        }

        public EPanelID ID {
            get { return currentEPanelId; }
            set { currentEPanelId = value; }
        }

        /// <summary>
        /// 栈管理，可以判定当前界面
        /// </summary>
        public bool CanSetCurrentPanel {
            get {
                if (m_PanelProperty.panelType == UIPanelType.First) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 自己控制压栈出栈的界面，可以通过这个修改
        /// </summary>
        public bool CanSetNavigation {
            get {
                if (_canSetNavigation && m_PanelProperty.panelType == UIPanelType.First) {
                    return true;
                }
                return false;
            }
            set {
                _canSetNavigation = value;
            }
        }


        public bool IsLock {
            get { return _isLock; }
            set { _isLock = value; }
        }

        public bool IsShown {
            get { return _isShown; }
        }

        public bool HasMask {
            get { return _hasMask; }
            set { _hasMask = value; }
        }

        public int MinDepth {
            get {
                return _minDepth;
            }
            set {
                _minDepth = value;
            }
        }
        public int MaxDepth {
            get {
                return _maxDepth;
            }
            set {
                _maxDepth = value;
            }
        }


        public bool IsOnShowing {
            // Asks UIManager by this panel's ID, independent of the local _isShown flag.
            get { return UIManager.Instance.IsOnShowing(currentEPanelId); }
        }

        private static GameDebug.LogLevel showActiveLog = GameDebug.LogLevel.NONE;

        public void Show() {
            // Skipped when the panel is already shown or its ID is still Invaild. The current
            // panelData is passed along to UIManager.
            if (!_isShown && ID != EPanelID.Invaild) {
                UIManager.Instance.ShowPanel(ID, panelData);
            }
        }

        public virtual void Hide() {

            // First panels leave through the navigation stack, while any other type is closed
            // individually.
            if (m_PanelProperty.panelType == UIPanelType.First) {
                UIManager.Instance.BackNavigation();
            }
            else {
                UIManager.Instance.ClosePanel(this);
            }
        }

        /// <summary>
        /// 删除界面资源，除非界面经常使用直接出来，一般都不会直接调用,界面的OnDisable事件应该重写
        /// </summary>
        public virtual void Destroy() {
            // Goes through UIManager by ID instead of destroying the GameObject here.
            UIManager.Instance.DestroyPanel(ID);
        }

        /// <summary>
        /// 默认时间回调函数是关闭自身
        /// </summary>
        public virtual void BgClickEvent() {
            // Because the default is Hide, a background or ClosedBtn click closes First panels via
            // BackNavigation and others via ClosePanel.
            Hide();
        }

        /// <summary>
        /// 拖动事件，作为以后扩展
        /// </summary>
        /// <param name="delta"></param>
        public virtual void BgDragEvent(Vector2 delta) {
    

        }


        void Awake() {

            // CheckUIPanel runs first so the hooks can rely on a UIPanel, and InitPanelProperty
            // sets the type before controls are bound. An exception in any step skips the
            // remaining steps and is logged instead of escaping Awake.
            try {
                CheckUIPanel();
                InitPanelProperty();
                OnBindPanelElements();
                InitUIPanel();
            }
            catch (System.Exception e) {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

    

        void Start() {
            try {
                //每个界面默认都增加
                if (transform.Find("ClosedBtn") != null) {
                    MyEventListener.Get(transform.Find("ClosedBtn").gameObject).onClick = go =>
                    {
                        BgClickEvent();
                    };
                }
                // Runs in Start, after all Awake hooks, so controls bound in OnBindPanelElements
                // already exist.
                AddDelegate();
            }
            catch (System.Exception e) {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

        void Update() {
            try {
                // Runs every frame while the object is active, and exceptions are logged so one
                // failing frame does not stop later updates.
                OnUpdate();
            }
            catch (System.Exception e) {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }


        private void CheckUIPanel() {
            UIPanel pel = gameObject.GetComponent<UIPanel>();
            // Adds an NGUI UIPanel only when the object has none.
            if (pel == null) {
                gameObject.AddComponent<UIPanel>();
            }
        }

        /// <summary>
        /// 界面属性初始化函数，通过初始化
        /// m_PanelProperty.panelType;ui类型
        /// HasMask //是否拥有背景遮罩
        /// </summary>
        protected virtual void InitPanelProperty() { }

        /// <summary>
        /// 获取unity对象
        /// </summary>
        protected virtual void InitUIPanel() { }

        /// <summary>
        /// 为UI的按钮控件增加事件
        /// </summary>
        protected virtual void AddDelegate() { }

        /// <summary>
        /// 绑定UI控件
        /// </summary>
        protected virtual void OnBindPanelElements() { }

        /// <summary>
        /// 界面激活，只是显示
        /// </summary>
        public void SetShowPanel() {
            // Repeated show calls return here. This only activates the GameObject; OnShowPanel
            // runs from Active.
            if (_isShown) {
                OutLog.Log("<color=yellow>-" + GetType().Name + "- OnShowView" + " fail, it is already show before minDepth : " + _minDepth + "</color>");
                return;
            }

            _isShown = true;

            gameObject.SetActive(true);
        }

        /// <summary>
        /// 界面显示时触发
        /// </summary>
        protected virtual void OnShowPanel() {

        }

        protected virtual void OnDeactive() {

        }
    
        /// <summary>
        /// 界面隐藏的方式,关闭某界面时、界面被其它界面Top时调用
        /// </summary>
        public void SetHidePanel() {

            // Repeated hide calls return here without touching observers or hooks.
            if (!_isShown) {
                Debug.Log("<color=yellow>-" + GetType().Name + "- OnHideView" + " fail, it is already hide before minDepth : " + _minDepth + "</color>");
                return;
            }
            _isShown = false;

            // Deactivates the object first, then notifies RemoveObserver, then runs the subclass
            // hook OnHidePanel.
            NGUITools.SetActive(gameObject, false);

            if (RemoveObserver != null) {
                RemoveObserver();
            }

            OnHidePanel();
        }

        protected virtual void OnHidePanel() {

        }
    
        /// <summary>
        /// 界面激活，生效
        /// </summary>
        public void Active() {
            // _isLock starts true, so the first Active call proceeds. A second call before
            // Deactive returns here without re-running observers, music or OnShowPanel.
            if (!_isLock) {
                return;
            }
            _isLock = false;
            if (AddObserver != null) {
                AddObserver();
            }
            // An optional BackGroundMusic component on the same object starts playing on each
            // activation.
            BackGroundMusic b_GroundMusic = GetComponent<BackGroundMusic>();
            if (b_GroundMusic != null) {
                b_GroundMusic.PlayMusic();
            }
            OnShowPanel();
        }

        /// <summary>
        /// 界面失效
        /// </summary>
        public void Deactive() {
            // Only an unlocked panel runs OnDeactive, and setting the lock again lets a later
            // Active run.
            if (_isLock)
                return;
            _isLock = true;
       
            OnDeactive();
        }

        protected virtual void OnUpdate() {

        }

        //专门设计的数据传递的接口
        public void InitData(object[] args) {
            // Arrays longer than four elements fall through every branch, so no overload is
            // called. Example: panelData = new object[]{a, b} calls InitData(a, b).
            if (args == null || args.Length == 0) {
                return;
            }
            else if (args.Length == 1) {
                InitData(args[0]);
            }
            else if (args.Length == 2) {
                InitData(args[0], args[1]);
            }
            else if (args.Length == 3) {
                InitData(args[0], args[1], args[2]);
            }
            else if (args.Length == 4) {
                InitData(args[0], args[1], args[2], args[3]);
            }
        }
        /// <summary>
        /// Empty overloads for one to four arguments, which subclasses override; the base class
        /// ignores the data.
        /// </summary>
        public virtual void InitData(object par) {
        }
        public virtual void InitData(object par, object par2) {
        }
        public virtual void InitData(object par, object par2, object par3) {
        }
        public virtual void InitData(object par, object par2, object par3, object par4) {
        }
        #region 界面元素添加

        public GameObject AddWidgetToNode(GameObject targetNode, string prefabPath) {
            // The loaded object is used as a prefab and instantiated, so a failed load returns
            // null with nothing created.
            GameObject childObj = AssetMgr.LoadUIPrefab(prefabPath);
            if (childObj != null) {
                return AddWidgetToNodeFromPrefab(targetNode, childObj);
            }
            return null;
        }
        public GameObject AddWidgetToNodeFromPrefab(GameObject targetNode, GameObject prefab) {
            GameObject view = (GameObject)GameObject.Instantiate(prefab);
            // Instantiate makes a fresh copy, which is then attached under targetNode.
            return AddWidgetToNode(targetNode, view);
        }
        public GameObject AddWidgetToNode(GameObject targetNode, GameObject child) {
            if (child) {
                // Attaches through the AddChild extension and returns the same instance it was
                // given. A null or destroyed child yields null.
                targetNode.AddChild(child);
                return child;
            }
            return null;
        }

        /// <summary>
        /// 增加子界面
        /// </summary>
        /// <param name="vid">Vid.</param>
        public GameObject AddWidget(EPanelID vid) {
            // Resolves the ID to a prefab path. An empty path logs an error and returns null.
            string prefabPath = UIViewPath.GetByKey(vid);
            if (!StringUtil.isEmpty(prefabPath)) {
                return AddWidget(prefabPath);
            }
            else {
                OutLog.LogError(GetType().Name + " Can not find view id:"
                + vid + " to AddWidget");
            }
            return null;
        }



        public GameObject AddWidget(string prefabPath) {
            GameObject childObj = AssetMgr.LoadUIPrefab(prefabPath);
            if (childObj != null) {
                return AddWidgetFromPrefab(childObj);
            }
            return null;
        }
        public GameObject AddWidgetFromPrefab(GameObject prefab) {
            GameObject view = (GameObject)GameObject.Instantiate(prefab);
            return AddWidget(view);
        }
        public virtual GameObject AddWidget(GameObject child) {
            // 设置父子关系
            if (child) {
                // Attaches under this panel's own transform; the method is virtual so subclasses
                // can change where children go.
                this.transform.AddChild(child);
                return child;
            }
            return null;
        }

        #endregion

        public void HidePanelDirectly() {
            // Deactive comes before SetHidePanel, so OnDeactive runs first, then the object is
            // hidden, RemoveObserver fires and OnHidePanel runs.
            Deactive();
            SetHidePanel();
        }

        public void OnDestroyPanelObject() {
            OutLog.Log("[" + GetType().Name + "] OnDestroyViewObject");
            // Only an active object is hidden first, so an inactive panel skips Deactive and
            // OnHidePanel here.
            if (gameObject.activeSelf) {
                HidePanelDirectly();
            }
            if (DestroyObserver != null) {
                DestroyObserver();
            }
            // PanelWillDestroy runs before Destroy, which Unity carries out at the end of the
            // frame, so the object is still usable inside the hook.
            PanelWillDestroy();
            GameObject.Destroy(gameObject);
        }
        /// <summary>
        /// 界面被摧毁
        /// </summary>
        protected virtual void PanelWillDestroy() {

        }

    }
}
