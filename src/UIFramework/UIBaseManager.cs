/*
 * Manages UI panels under one root: it loads a panel prefab on first request and caches the
 * instance, shows it with a computed depth and optional background mask, hides it, and destroys it
 * once it has stayed hidden for DestroyTime seconds. ShowPanel goes through OnReadyToShow (cache
 * lookup or OnLoadPanelPrefab, then depth and mask), the caller's init callback, OnPanelShowing,
 * NavigationHandler and SetCurrentPanel, in that order. Panels are parented under one of eight
 * layer roots chosen by panel type, each with its own depth floor. allViews, shownPanels and
 * willDestroy are the shared state: HidePanel moves a panel from shownPanels into willDestroy, and
 * showing it again takes it back out. Back navigation follows each panel's lastPanel link, which
 * NavigationHandler sets while skipping panels listed in exclusionIds. InitPanelManager starts the
 * periodic destroy check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

namespace UIFramework
{
    public class UIBaseManager : MonoBehaviour
    {
        /// <summary>
        /// Callback type for the logicInitPanel argument of ShowPanel, which receives the panel
        /// before it is activated.
        /// </summary>
        public delegate void UIPanelCall(UIBasePanel panel);

        #region outter

        /// <summary>
        /// Cache of every loaded panel instance, keyed by id, whether it is shown or hidden;
        /// GetPanel reads only from here, so a panel missing from it is loaded again from its
        /// prefab.
        /// </summary>
        protected Dictionary<EPanelID, UIBasePanel> allViews = new Dictionary<EPanelID, UIBasePanel>();

        /// <summary>
        /// Panels that are currently shown; IsOnShowing, HidePanel and ClosePanel all test
        /// membership here, so an entry must be removed whenever a panel is hidden.
        /// </summary>
        protected Dictionary<EPanelID, UIBasePanel> shownPanels = new Dictionary<EPanelID, UIBasePanel>();
        //記錄將要銷毀的UI及銷毀的倒數計時
        protected Dictionary<EPanelID, float> willDestroy = new Dictionary<EPanelID, float>();
        //記錄要被銷毀的ID，這個ID要等到銷毀後才能從Dictionary刪除，所以要用一個暫時保存的List
        private List<EPanelID> willDestryID = new List<EPanelID>();
        /// <summary>
        /// ui隱藏後的銷毀時間，配置規則為10分鐘
        /// </summary>
        private float DestroyTime = 600;

        /// <summary>
        /// The panel that last passed CanSetCurrentPanel in SetCurrentPanel; it anchors back
        /// navigation and decides which Main City message is posted, and null means no such panel
        /// is open.
        /// </summary>
        protected UIBasePanel CurFirstShownPanel;

        /// <summary>
        /// The most recently shown panel of any kind, set by SetCurrentPanel whatever its
        /// CanSetCurrentPanel value.
        /// </summary>
        protected UIBasePanel CurrentShownPanel;
        /// <summary>
        /// Atlas and sprite name passed to UIUtility.AddColliderBgToTarget for the transparent and
        /// opaque mask modes; they should be set before a panel with such a mode is first shown.
        /// </summary>
        [HideInInspector]
        public UIAtlas maskAtlas;
        [HideInInspector]
        public string maskName;
        /// <summary>
        /// Texture used by the two Indistinct background modes in AddColliderBgForPanel.
        /// </summary>
        [HideInInspector]
        public Texture indistinctTexture;

        #endregion

        #region private

        public const string UIRootName = "UI Root";
        /// <summary>
        /// view名稱：id對應的view類型
        /// </summary>
        protected Dictionary<EPanelID, Type> allViewIdTypes = new Dictionary<EPanelID, Type>();


        /// <summary>
        /// Parent of the eight layer roots; checkViewRootExited sets it to this manager's own
        /// transform when it is null.
        /// </summary>
        protected Transform UIRoot;

        private Transform UIDialogPanelRoot;
        private Transform UILoadingPanelRoot;
        private Transform UIGuidePanelRoot;
        private Transform UISecondaryPanelRoot;
        private Transform UITopBarPanelRoot;
        private Transform UIFirstPanelRoot;
        private Transform UIFixedPanelRoot;
        private Transform UIMainCityPanelRoot;

        protected bool isNeedWaitHideOver;

        /// <summary>
        /// Depth floors per layer, used by AdjustBasePanelDepth; from bottom to top the order is
        /// fixed 2, main city 50, first 100, top bar 200, secondary 220, guide 290, loading 300 and
        /// dialog 320.
        /// </summary>
        private int dialogViewPath = 320;
        private int loadingViewPath = 300;
        private int guideViewDepth = 290;
        private int secondaryViewDepth = 220;
        private int topBarViewDepth = 200;
        private int firstViewDepth = 100;
        private int fixedViewDepth = 2;
        private int mainCityViewDepth = 50;


        /// <summary>
        /// Ids whose panels NavigationHandler avoids as a back target; subclasses are expected to
        /// fill it.
        /// </summary>
        protected List<EPanelID> exclusionIds = new List<EPanelID>();

        #endregion

        #region virtual
        /// <summary>
        /// Makes sure the layer roots exist when the manager is created.
        /// </summary>
        public virtual void OnCreateManager()
        {
            checkViewRootExited();
        }

        /// <summary>
        /// Clears both panel caches and starts a repeating timer with a period of 1000*60 that
        /// destroys panels hidden for too long.
        /// </summary>
        public virtual void InitPanelManager()
        {
            if (allViews != null)
                allViews.Clear();
            if (shownPanels != null)
                shownPanels.Clear();
            TimerBaseManager<TimerManager>.instance.DoLoop(1000*60, new Handler(() =>
            {
                try
                {
                    
                    // Each tick compares the hide time stored in willDestroy with
                    // realtimeSinceStartup (seconds); for example a panel hidden at 100 s is
                    // destroyed on a tick at 750 s because 650 >= 600.
                    foreach (var dic in willDestroy)
                    {

                        //销毁ui
                        if (Time.realtimeSinceStartup - dic.Value >= DestroyTime)
                        {
                            //优化 不能直接销毁
                            if(allViews.ContainsKey(dic.Key))
                                allViews[dic.Key].Destroy();
                            // Ids are collected and removed from willDestroy after the loop, since
                            // a Dictionary cannot be modified while it is being enumerated.
                            willDestryID.Add(dic.Key);
                        }
                    }
                    willDestryID.ForEach((a) =>
                    {
                        if (willDestroy.ContainsKey(a))
                            willDestroy.Remove(a);
                    });
                    willDestryID.Clear();
                }
                catch (Exception e)
                {
                    // The catch keeps an exception from one panel's Destroy from leaving the timer
                    // callback, and it is only logged.
                    OutLog.LogError(e.Message, e.StackTrace);
                }
            }), false);
        }

        #endregion

        #region Show Panel Layer

        /// <summary>
        /// Records T as the component type for the id the first time it is used, so a later load of
        /// a prefab without a UIBasePanel can add one; later calls with another T do not change the
        /// record.
        /// </summary>
        public virtual T ShowPanel<T>(EPanelID ePanelId, object[] panelData = null,UIPanelCall logicInitPanel = null) where T : UIBasePanel
        {

            if (!allViewIdTypes.ContainsKey(ePanelId))
            {
                allViewIdTypes[ePanelId] = typeof(T);
            }

            var basePanel =ShowPanel(ePanelId, panelData,logicInitPanel);
            // The cast yields null if the cached or loaded panel is not a T.
            return basePanel as T;
        }


        /// <summary>
        /// 显示界面
        /// 内存中不存在的加载->存储->显示
        /// </summary>
        /// <param name="ePanelId"></param>
        /// <param name="panelData">传入参数</param>
        /// <param name="logicInitPanel">逻辑层第一次show之前初始化数据(数据接口灭有ready 刷新会报错)</param>
        public UIBasePanel ShowPanel(EPanelID ePanelId, object[] panelData = null, UIPanelCall logicInitPanel = null)
        {
            // Shows a panel by id and returns it, or null when it cannot be loaded.
            OutLog.Log("[UIBaseView] - ShowView, viewId : " + ePanelId);

            // Asking again for the panel that is already the current first panel returns it at
            // once, so its panelData is not replaced and logicInitPanel is not called.
            if (CurFirstShownPanel && CurFirstShownPanel.ID == ePanelId)
                return CurFirstShownPanel;

            // Roots are checked here as well so ShowPanel works even if OnCreateManager was not
            // called.
            checkViewRootExited();

            UIBasePanel basePanel = OnReadyToShow(ePanelId, panelData);

            if (basePanel)
            {
                try
                {
                    //UI打开前的逻辑：面板顶部推送，require ready 前数据
                    if (logicInitPanel != null)
                        logicInitPanel(basePanel);


                    // The caller's init runs before OnPanelShowing so the panel's data is set
                    // before SetShowPanel and Active run on it.
                    OnPanelShowing(basePanel, ePanelId);

                    // NavigationHandler must run before SetCurrentPanel, because it reads the
                    // previous CurFirstShownPanel to build the lastPanel link and may hide it.
                    NavigationHandler(basePanel);
                    SetCurrentPanel(basePanel);
                }
                catch (Exception e)
                {
                    // Any exception from the init callback or the show steps is only logged, and
                    // the panel is still returned.
                    OutLog.LogError(e.Message, e.StackTrace);
                }
            }
            return basePanel;
        }
        /// <summary>
        /// 处理，准备打开的面版
        /// </summary>
        /// <param name="ePanelId"></param>
        /// <param name="panelData"></param>
        /// <returns></returns>
        protected virtual UIBasePanel OnReadyToShow(EPanelID ePanelId, object[] panelData = null)
        {
            // Gets the panel from the cache or loads it, stores the data, and prepares depth and
            // background only when the panel is not already shown.
            UIBasePanel basePanel = null;


            basePanel = GetPanel(ePanelId);
            if (!basePanel)
            {
                //加载面版
                basePanel = OnLoadPanelPrefab(ePanelId);

                if (!basePanel)
                    return null;
            }

            basePanel.panelData = panelData;

            // An already shown panel keeps its depth and mask; only a panel coming from hidden or
            // freshly loaded gets a new depth above the panels already in its layer.
            if (!basePanel.IsShown)
            {
                AdjustBasePanelDepth(basePanel);

                AddColliderBgForPanel(basePanel);

            }
            return basePanel;
        }


        /// <summary>
        /// 加载面板
        /// </summary>
        /// <param name="ePanelId"></param>
        /// <returns></returns>
        public virtual UIBasePanel OnLoadPanelPrefab(EPanelID ePanelId)
        {
            // Loads the prefab for the id through UIViewPath and AssetMgr, instantiates it,
            // attaches it under its layer root and caches it in allViews; it returns null on any
            // failure.
            UIBasePanel basePanel = null;

            var prefabPath = UIViewPath.GetByKey(ePanelId);

            if (StringUtil.isEmpty(prefabPath))
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "{0}::OnLoadViewPrefab load prefab error, path is null, viewid : {1}", GetType().Name, ePanelId);
                return null;
            }

            var prefabAsset = AssetMgr.LoadUIPrefab(prefabPath);

            if (prefabAsset != null)
            {
                GameObject go = Instantiate<GameObject>(prefabAsset);
                NGUITools.SetActive(go, true);
                basePanel = go.GetComponent<UIBasePanel>();
                // When the prefab has no UIBasePanel, the type registered by ShowPanel<T> is
                // added; the id must have been registered there first, since the dictionary
                // indexer throws for an unknown key.
                if (basePanel == null)
                {
                    basePanel = go.AddComponent(allViewIdTypes[ePanelId]) as UIBasePanel;
                    if (!basePanel)
                    {
                        OutLog.LogError("UIManager::OnLoadViewPrefab get UIBaseView error, Can not found the UIBaseView in the prefab! prefab path : " + prefabPath);
                        return null;
                    }
                }
                basePanel.ID = ePanelId;
                // The layer root is chosen from the panel's own configured type, so the prefab's
                // m_PanelProperty decides its layer and depth band.
                var targetRoot = GetTargetRoot(basePanel.m_PanelProperty.panelType);
                targetRoot.AddChild(basePanel);


                // Only a successfully attached panel enters the cache; a failed load leaves
                // allViews unchanged.
                allViews[ePanelId] = basePanel;
            }
            else
            {
                OutLog.LogError("[UIManager] OnLoadViewPrefab load prefab fail, view id : " + ePanelId + ", prefabPath : " + prefabPath);
            }

            return basePanel;
        }



        /// <summary>
        /// Sets basePanel.lastPanel, the panel that back navigation will restore, and then hides
        /// the current first panel if the new panel is also a First panel.
        /// </summary>
        private void NavigationHandler(UIBasePanel basePanel)
        {
            //设置返航顺序，如果可以设置顺序且主面板已经打开
            if (CurFirstShownPanel && basePanel.CanSetNavigation)
            {
                //如果在不需要设置路径的列表中
                if (exclusionIds.Contains(basePanel.ID))
                {
                    //当前为不需要设置路径列表中的面板时，并且上一个为不需要设置路径列表中的面板
                    if (exclusionIds.Contains(CurFirstShownPanel.ID) &&
                        CurFirstShownPanel.lastPanel &&
                        !exclusionIds.Contains(CurFirstShownPanel.lastPanel.ID))
                    {
                        // Example: with A (not excluded) as first panel, opening excluded B gives
                        // B.lastPanel = A by the final else; opening excluded C while B is first
                        // gives C.lastPanel = A here, so going back from C skips B.
                        basePanel.lastPanel = CurFirstShownPanel.lastPanel;
                    }
                    //当前为不需要设置路径列表中的面板时，并且上一个为不需要设置路径列表中的面板，第三个为需要设置路径列表中的面板
                    else if (exclusionIds.Contains(CurFirstShownPanel.ID) &&
                        CurFirstShownPanel.lastPanel && CurFirstShownPanel.lastPanel.lastPanel &&
                        !exclusionIds.Contains(CurFirstShownPanel.lastPanel.lastPanel.ID))
                    {
                        // Goes two steps back when both the current first panel and its lastPanel
                        // are excluded but the panel before them is not.
                        basePanel.lastPanel = CurFirstShownPanel.lastPanel.lastPanel;
                    }
                    //当前为不需要设置路径列表中的面板时，并且上一个或第三个为不需要设置路径列表中的面板
                    else if (exclusionIds.Contains(CurFirstShownPanel.ID))
                    {
                        // Reached when the current first panel is excluded and neither of the two
                        // panels behind it is a usable target, or its lastPanel is null, so back
                        // from the new panel restores nothing.
                        basePanel.lastPanel = null;
                    }
                    else
                    {
                        basePanel.lastPanel = CurFirstShownPanel;
                    }
                }
                else
                {
                    // A panel not in exclusionIds always links back to the current first panel,
                    // even when that panel is excluded.
                    basePanel.lastPanel = CurFirstShownPanel;
                }
            }
            else
            {
                basePanel.lastPanel = null;
            }

            //当前主面板处理
            if (CurFirstShownPanel && basePanel.m_PanelProperty.panelType == UIPanelType.First)
            {
                // The old first panel is hidden after its link is stored, so it stays cached and
                // BackHidePanel can show it again.
                HidePanel(CurFirstShownPanel.ID);
            }
        }

        #endregion

        #region handler

        /// <summary>
        /// Returns the cached instance or null; it never loads.
        /// </summary>
        public UIBasePanel GetPanel(EPanelID id)
        {
            if (allViews.ContainsKey(id))
                return allViews[id];
            return null;
        }

        public List<UIBasePanel> GetAllSecondPanel()
        {
            // Filters only shown panels whose configured type is Secondary.
            return shownPanels.Where(a => a.Value.m_PanelProperty.panelType == UIPanelType.Secondary).Select(a => a.Value).ToList();
        }


        public UIBasePanel GetCurrentShownPanel()
        {
            return CurrentShownPanel;
        }

        public UIBasePanel GetCurrentFirstPanel()
        {
            return CurFirstShownPanel;
        }

        public bool IsOnShowing(EPanelID id)
        {
            if (shownPanels.ContainsKey(id))
                return true;

            return false;
        }

        /// <summary>
        /// Orders panels by ascending MinDepth.
        /// </summary>
        protected class CompareBaseView : IComparer<UIBasePanel>
        {
            public static CompareBaseView instance = new CompareBaseView();

            public int Compare(UIBasePanel left, UIBasePanel right)
            {
                return left.MinDepth - right.MinDepth;
            }
        }

        /// <summary>
        /// Marks a panel as shown, activates it and cancels any pending timed destroy for its id.
        /// </summary>
        private void OnPanelShowing(UIBasePanel panel, EPanelID ePanelId)
        {
            // The dictionary indexer overwrites, so showing an already shown panel leaves one
            // entry.
            shownPanels[ePanelId] = panel;

            //刷新显示状态
            panel.SetShowPanel();

            panel.Active();

            //如果写销毁队列里了 就移除
            if (willDestroy.ContainsKey(ePanelId))
                willDestroy.Remove(ePanelId);
        }

        #endregion

        #region hide method
        /// <summary>
        /// Hides a shown panel, clears the first-panel slot when the panel can hold it, and records
        /// the hide time for the timed destroy; it returns false if the panel was not shown.
        /// </summary>
        private bool HidePanel(EPanelID ePanelId)
        {
            OutLog.Log("[UIBaseView] - HideView, viewId : " + ePanelId);
            if (!shownPanels.ContainsKey(ePanelId))
            {
                OutLog.Log("<color=yellow>-HideView- Hide view fail , shownViews do not contain the view : " + ePanelId + "</color>");
                return false;
            }


            //通知主界面:UI数量可能一直多了。需要加一个0帧之后执行通知,不必要在HidePanel后面执行了
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(() =>
            {
                //第一个界面，发送通知
                if (CurFirstShownPanel == null)
                {

                    MessageCenter.PostMessage(EMessage.Back_Main_City);

                }
            }), true);


            var panel = shownPanels[ePanelId];
            // The entry is removed before Deactive and SetHidePanel so IsOnShowing is already
            // false while the panel reacts.
            shownPanels.Remove(ePanelId);

            //deactive view
            panel.Deactive();

            //刷新显示状态
            panel.SetHidePanel();

            // Any panel with CanSetCurrentPanel clears CurFirstShownPanel, whether or not it is
            // that panel.
            if (panel.CanSetCurrentPanel)
            {
                CurFirstShownPanel = null;
            }

            //不是例外panel view才会记录
            if (ePanelId != EPanelID.Waiting && ePanelId != EPanelID.Dialog && ePanelId != EPanelID.LabDialog)
            {
                // Waiting, Dialog and LabDialog are never scheduled; for other ids hiding again
                // restarts the countdown from the latest hide time.
                if (willDestroy.ContainsKey(ePanelId))
                {
                    willDestroy[ePanelId] = Time.realtimeSinceStartup;
                }
                else
                {
                    willDestroy.Add(ePanelId, Time.realtimeSinceStartup);
                }
            }
            return true;
        }

        /// <summary>
        /// Hides a shown panel and then shows its lastPanel straight away, without OnReadyToShow or
        /// NavigationHandler, so the restored panel keeps its depth, mask and own lastPanel link.
        /// </summary>
        private bool BackHidePanel(EPanelID ePanelId)
        {
            if (shownPanels.ContainsKey(ePanelId))
            {
                var basePanel = shownPanels[ePanelId];


                HidePanel(ePanelId);

                if (basePanel.lastPanel)
                {
                    // The restored panel is taken back out of willDestroy by OnPanelShowing, which
                    // stops its timed destroy.
                    OnPanelShowing(basePanel.lastPanel, basePanel.lastPanel.ID);
                    SetCurrentPanel(basePanel.lastPanel);
                }
            }
            return true;
        }

        /// <summary>
        /// Steps back one level from the current first panel; it does nothing when no first panel
        /// is open.
        /// </summary>
        public void BackNavigation()
        {
            if (CurFirstShownPanel)
                BackHidePanel(CurFirstShownPanel.ID);
        }

        /// <summary>
        /// Clearing lastPanel first makes BackHidePanel hide the current first panel without
        /// restoring anything, leaving no first panel open.
        /// </summary>
        public void BackHome()
        {
            if(CurFirstShownPanel)
            {
                CurFirstShownPanel.lastPanel = null;

                BackHidePanel(CurFirstShownPanel.ID);
            }
        }


        #endregion;
        #region handler


        /// <summary>
        /// Updates CurrentShownPanel for every panel, and CurFirstShownPanel only for panels that
        /// allow it.
        /// </summary>
        private void SetCurrentPanel(UIBasePanel basePanel)
        {
            CurrentShownPanel = basePanel;
            if (basePanel.CanSetCurrentPanel)
            {
                CurFirstShownPanel = basePanel;

                //通知主界面:UI数量可能一直多了。需要加一个0帧之后执行通知
                TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(() =>
                {
                    //主面版打开 发送通知
                    if (CurFirstShownPanel)
                    {
                        MessageCenter.PostMessage(EMessage.Leave_Main_City);
                    }
                }), true);
            }

        }




        #endregion

        #region clear method
        /// <summary>
        /// 销毁单个界面
        /// </summary>
        public virtual bool DestroyPanel(EPanelID id, Action onComplete = null)
        {
            // Removes the panel from both shownPanels and allViews and calls OnDestroyPanelObject
            // on it; when both hold the id the allViews instance is the one used.
            UIBasePanel basePanel = null;
            if (shownPanels.ContainsKey(id))
            {
                basePanel = shownPanels[id];
                shownPanels.Remove(id);
            }
            if (allViews.ContainsKey(id))
            {
                basePanel = allViews[id];
                allViews.Remove(id);
            }
            if (basePanel)
            {
                basePanel.OnDestroyPanelObject();
            }
            return false;
        }
        /// <summary>
        /// 销毁界面
        /// </summary>
        /// <param name="includeFixed">false 不销毁固定界面</param>
        public virtual void DestoryAllPanel(bool includeFixed = true)
        {
            // Destroys cached panels; with includeFixed false, Fixed panels stay in allViews but
            // shownPanels is still cleared of every entry.
            OutLog.Log("[UIManager] ClearAllView allViews : " + allViews.Count + ", shownViews : " + shownPanels.Count);

            if (allViews != null && allViews.Count > 0)
            {
                if (includeFixed)
                {
                    allViews.Values.ForEach(basePanel => { basePanel.OnDestroyPanelObject(); });
                    allViews.Clear();
                }
                else
                {
                    // Keys are gathered during the walk and removed afterwards because the
                    // dictionary cannot change while it is being enumerated.
                    List<EPanelID> removeId = new List<EPanelID>();
                    allViews.ForEach(view =>
                    {
                        var panel = view.Value;
                        if (panel.m_PanelProperty.panelType != UIPanelType.Fixed)
                        {
                            panel.OnDestroyPanelObject();
                            removeId.Add(view.Key);
                        }
                    });
                    for (int i = 0; i < removeId.Count; i++)
                    {
                        allViews.Remove(removeId[i]);
                    }
                }
                shownPanels.Clear();
            }
        }
        /// <summary>
        /// 隐藏界面
        /// </summary>
        /// <param name="includeFixed">false 不销毁固定界面</param>
        public void HideAllShownPanel(bool includeFixed = true)
        {
            // Hides shown panels with HidePanelDirectly rather than HidePanel, so no hide time is
            // recorded in willDestroy and neither Main City message is posted.
            List<EPanelID> removedKey = null;
            if (!includeFixed)
            {
                shownPanels.ForEach(viewPair =>
                {
                    if (viewPair.Value.m_PanelProperty.panelType != UIPanelType.Fixed)
                    {
                        // The key list is created only when the first non-Fixed panel is found, so
                        // it stays null when every shown panel is Fixed.
                        if (removedKey == null)
                            removedKey = new List<EPanelID>();
                        removedKey.Add(viewPair.Key);
                        // CurFirstShownPanel is cleared only when the panel being hidden is that
                        // panel, so a Fixed first panel keeps the slot.
                        if (viewPair.Value == CurFirstShownPanel)
                            CurFirstShownPanel = null;
                        viewPair.Value.HidePanelDirectly();
                    }
                });
                if (removedKey != null)
                {
                    for (int i = 0; i < removedKey.Count; i++)
                    {
                        shownPanels.Remove(removedKey[i]);
                    }
                }
            }
            else
            {
                shownPanels.Values.ForEach(basePanel => { basePanel.HidePanelDirectly(); });
                shownPanels.Clear();
                // Hiding everything always leaves no first panel.
                CurFirstShownPanel = null;
            }
        }

        #endregion

        #region other method
        public Transform GetUIRoot()
        {
            return UIRoot;
        }
        /// <summary>
        /// panel 背景点击事件
        /// </summary>
        /// <param name="go"></param>
        protected void PanelMaskBgClickEvent(GameObject go)
        {
            // The clicked mask object's name must be exactly an EPanelID member name; Enum.Parse
            // throws for any other name.
            EPanelID viewId = (EPanelID) Enum.Parse(typeof(EPanelID), go.name);
            UIBasePanel basePanel = GetPanel(viewId);
            if (basePanel)
            {
                basePanel.BgClickEvent();
            }
        }

        /// <summary>
        /// Same lookup as the click handler, forwarding the drag delta to the panel.
        /// </summary>
        protected void PanelMaskBgDragEvent(GameObject go, Vector2 delta)
        {
            EPanelID viewId = (EPanelID)Enum.Parse(typeof(EPanelID), go.name);
            UIBasePanel basePanel = GetPanel(viewId);
            if (basePanel)
            {
                basePanel.BgDragEvent(delta);
            }
        }

        /// <summary>
        /// Returns false when the panel is not shown; otherwise it hides it through HidePanel,
        /// which does not restore the panel's lastPanel.
        /// </summary>
        public bool ClosePanel(EPanelID ePanelId)
        {
            if (!shownPanels.ContainsKey(ePanelId))
                return false;
            return ClosePanel(shownPanels[ePanelId]);
        }

        /// <summary>
        /// Closes by the panel's ID, so the instance itself need not be the one in shownPanels.
        /// </summary>
        public bool ClosePanel(UIBasePanel panel)
        {
            var closeSucceed = HidePanel(panel.ID);
            return closeSucceed;
        }

        #endregion
        /// <summary>
        /// Maps a panel type to its layer root; any type not listed goes directly under UIRoot.
        /// </summary>
        public Transform GetTargetRoot(UIPanelType type)
        {
            switch (type)
            {
                case UIPanelType.MainCity:
                    return UIMainCityPanelRoot;
                case UIPanelType.Fixed:
                    return UIFixedPanelRoot;
                case UIPanelType.First:
                    return UIFirstPanelRoot;
                case UIPanelType.TopBar:
                    return UITopBarPanelRoot;
                case UIPanelType.Secondary:
                    return UISecondaryPanelRoot;
                case UIPanelType.Guide:
                    return UIGuidePanelRoot;
                case UIPanelType.Waiting:
                    return UILoadingPanelRoot;
                case UIPanelType.Dialog:
                    return UIDialogPanelRoot;
                default :
                    return UIRoot;
            }
        }
        /// <summary>
        /// Sets the panel's MinDepth to one above the highest depth already in its layer root, but
        /// not below that layer's floor; for example a First panel gets 131 when the root's maximum
        /// is 130, and 100 when the maximum is 40.
        /// </summary>
        private void AdjustBasePanelDepth(UIBasePanel basePanel)
        {
            var panelType = basePanel.m_PanelProperty.panelType;
           
            // Panel types not listed keep the starting value of 1 and a warning is logged.
            int minDepth = 1;
            switch (panelType)
            {
                case UIPanelType.MainCity:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIMainCityPanelRoot,false) + 1, mainCityViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Fixed:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIFixedPanelRoot, false) + 1, fixedViewDepth, int.MaxValue);
                    break;
                case UIPanelType.First:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIFirstPanelRoot, false) + 1, firstViewDepth, int.MaxValue);
                    break;
                case UIPanelType.TopBar:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UITopBarPanelRoot, false) + 1, topBarViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Secondary:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UISecondaryPanelRoot, false) + 1, secondaryViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Guide:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIGuidePanelRoot, false) + 1, guideViewDepth, int.MaxValue);
                    break;
                case UIPanelType.Waiting:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UILoadingPanelRoot, false) + 1, loadingViewPath, int.MaxValue);
                    break;
                case UIPanelType.Dialog:
                    minDepth = Mathf.Clamp(UIUtility.GetMaxTargetDepth(UIDialogPanelRoot, false) + 1, dialogViewPath, int.MaxValue);
                    break;
                default:
                    GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "AdjustBaseViewDepth viewType {0} not consider by default", panelType);
                    break;

            }
            // SetTargetMinPanel runs only when the depth changes, and its result becomes MaxDepth,
            // so MinDepth and MaxDepth are kept together.
            if (basePanel.MinDepth != minDepth)
            {
                basePanel.MaxDepth = UIUtility.SetTargetMinPanel(basePanel.gameObject, minDepth);
                basePanel.MinDepth = minDepth;
            }

        }

        /// <summary>
        /// Adds, keeps or removes the full-screen background behind a panel according to its
        /// bgMode.
        /// </summary>
        private void AddColliderBgForPanel(UIBasePanel basePanel)
        {
            UIPanelBgMode bgMode = basePanel.m_PanelProperty.bgMode;
            // Mode None removes any mask the panel already has, since a cached panel may have had
            // one from an earlier show.
            if (bgMode == UIPanelBgMode.None)
            {
                //移除遮罩背景
                if (basePanel.HasMask)
                {
                    UIUtility.RemoveColloderBgInTarget(basePanel);
                }
            }
            else
            {
                switch (bgMode)
                {
                    // Event modes pass the click and drag handlers that forward to the panel's
                    // BgClickEvent and BgDragEvent; the bool marks the transparent variants.
                    case UIPanelBgMode.TransparentBg_Event:
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, true, PanelMaskBgClickEvent, PanelMaskBgDragEvent);
                        break;
                    case UIPanelBgMode.TransparentBg_NotEvent:
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, true, null, null);
                        break;
                    case UIPanelBgMode.NotTransparentBg_Event:
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, false, PanelMaskBgClickEvent, PanelMaskBgDragEvent);
                        break;
                    case UIPanelBgMode.NotTransparentBg_NotEvent:
                        UIUtility.AddColliderBgToTarget(basePanel, maskName, maskAtlas, false, null, null);
                        break;
                    // Indistinct modes use indistinctTexture instead of the mask atlas; any bgMode
                    // not listed adds nothing.
                    case UIPanelBgMode.IndistinctBg_NotEvent:
                        UIUtility.AddIndistinctBgToTarget(basePanel, indistinctTexture, null, null);
                        break;
                    case UIPanelBgMode.IndistinctBg_Event:
                        UIUtility.AddIndistinctBgToTarget(basePanel, indistinctTexture, PanelMaskBgClickEvent, PanelMaskBgDragEvent);
                        break;
                }
            }

        }
        /// <summary>
        /// Creates each missing layer root once as a child of UIRoot and gives it UIRoot's layer;
        /// existing roots are left as they are, so repeated calls are cheap.
        /// </summary>
        private void checkViewRootExited()
        {
            if (UIRoot == null)
            {
                UIRoot = transform;

            }
            if (UIMainCityPanelRoot == null)
            {
                UIMainCityPanelRoot = new GameObject("UIMainCityPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIMainCityPanelRoot);
                UIUtility.ChangeChildLayer(UIMainCityPanelRoot,UIRoot.gameObject.layer);
            }
            if (UIFixedPanelRoot == null)
            {
                UIFixedPanelRoot = new GameObject("UIFixedPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIFixedPanelRoot);
                UIUtility.ChangeChildLayer(UIFixedPanelRoot, UIRoot.gameObject.layer);
            }
            if (UIFirstPanelRoot == null)
            {
                UIFirstPanelRoot = new GameObject("UIFirstPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIFirstPanelRoot);
                UIUtility.ChangeChildLayer(UIFirstPanelRoot, UIRoot.gameObject.layer);
            }
            if (UITopBarPanelRoot == null)
            {
                UITopBarPanelRoot = new GameObject("UITopBarPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UITopBarPanelRoot);
                UIUtility.ChangeChildLayer(UITopBarPanelRoot, UIRoot.gameObject.layer);
            }
            if (UISecondaryPanelRoot == null)
            {
                UISecondaryPanelRoot = new GameObject("UISecondaryPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UISecondaryPanelRoot);
                UIUtility.ChangeChildLayer(UISecondaryPanelRoot, UIRoot.gameObject.layer);
            }
            if (UIGuidePanelRoot == null)
            {
                UIGuidePanelRoot = new GameObject("UIGuidePanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIGuidePanelRoot);
                UIUtility.ChangeChildLayer(UIGuidePanelRoot, UIRoot.gameObject.layer);
            }
            if (UILoadingPanelRoot == null)
            {
                UILoadingPanelRoot = new GameObject("UILoadingPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UILoadingPanelRoot);
                UIUtility.ChangeChildLayer(UILoadingPanelRoot, UIRoot.gameObject.layer);
            }     
            if (UIDialogPanelRoot == null)
            {
                UIDialogPanelRoot = new GameObject("UIDialogPanelRoot").transform;
                UIUtility.AddChildToTarget(UIRoot, UIDialogPanelRoot);
                UIUtility.ChangeChildLayer(UIDialogPanelRoot, UIRoot.gameObject.layer);
            }



                
        }

    }


}
