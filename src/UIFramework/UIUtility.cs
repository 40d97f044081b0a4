/*
 * Static helpers and extension methods for NGUI panels. FindDeepChild walks a hierarchy by name
 * and backs the ViewBg background builders, which either reuse an existing ViewBg or create one
 * under the lowest-depth child UIPanel. GetPanelSorted collects UIPanel components in ascending
 * depth order and feeds the depth queries and the renumbering. Other helpers instantiate and
 * parent prefabs with a reset local transform and the parent's layer, attach a UICamera to a layer
 * camera, and wire NGUI button callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UIFramework {
    /// <summary>
    /// UI工具
    /// </summary>
    public static class UIUtility {
        /// <summary>
        /// Name that the background helpers search for and create. Any descendant with this name
        /// counts as an existing background.
        /// </summary>
        public const string ViewBgName = "ViewBg";


        public static Transform FindDeepChild(this GameObject _target, string _childName) {
            Transform tran = null;
            // Transform.Find checks direct children first, and the search recurses into each child
            // only if that misses.
            tran = _target.transform.Find(_childName);
            if (null == tran) {
                // Depth-first by child index, returning the first hit. Example: root has children
                // A and B, each with a child X; the root's own Find fails, the recursion into A
                // finds A/X, and B is never searched.
                for (int i = 0, iMax = _target.transform.childCount; i < iMax; ++i) {
                    tran = _target.transform.GetChild(i).gameObject.FindDeepChild(_childName);
                    if (tran != null) {
                        return tran;
                    }
                }
            }
            // Null when nothing matches anywhere below.
            return tran;
        }

        public static GameObject FindDeepChildObj(this GameObject _target, string _childName) {
            Transform tran = FindDeepChild(_target, _childName);
            return tran == null ? null : tran.gameObject;
        }

        public static GameObject FindDeepChildObj(this Transform _target, string _childName) {
            Transform tran = FindDeepChild(_target.gameObject, _childName);
            return tran == null ? null : tran.gameObject;
        }


        /// <summary>
        /// 添加UI相机
        /// </summary>
        /// <param name="target"></param>
        public static void AddUICamera(this GameObject target) {
            target.transform.AddUICamera();
        }

        public static void AddUICamera(this Transform target) {
            // A null layer camera means there is nothing to attach to, so the method returns
            // without adding anything.
            Camera layerCam = target.getLayerCam();
            if (layerCam == null) {
                return;
            }
            UICamera cam = layerCam.GetComponent<UICamera>();
            if (cam == null) {
                // A camera without a UICamera gets one after a warning; an existing UICamera is
                // left alone.
                GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "target {0}'s own Camera {1} has no UI Camera", target.name, layerCam.name);
                layerCam.gameObject.AddComponent<UICamera>();
            }
        }

        /// <summary>
        /// 添加View界面到目标对象
        /// </summary>
        /// <param name="target"></param>
        /// <param name="prefab"></param>
        public static GameObject AddPrefabToTarget(GameObject target, GameObject prefab) {
            // A null prefab, or a null or destroyed target, returns null before anything is
            // instantiated.
            if (prefab == null || !target)
                return null;
            GameObject child = (GameObject)GameObject.Instantiate(prefab);
            if (child) {
                AddChildToTarget(target.transform, child.transform);
                return child;
            }
            return null;
        }

        /// <summary>
        /// 添加子节点对象到目标节点
        /// </summary>
        /// <param name="target">target Object.</param>
        /// <param name="child">Child objet.</param>
        public static void AddChildToTarget(Transform target, Transform child) {
            if (target == null || child == null)
                return;

            // Assigning parent keeps the world pose, so scale, position and rotation are reset
            // afterwards to sit the child exactly at the target's origin.
            child.parent = target;
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            child.localEulerAngles = Vector3.zero;
            // The whole child subtree takes the target's layer.
            ChangeChildLayer(child, target.gameObject.layer);
        }

        public static void ChangeChildLayer(Transform t, int layer) {
            t.gameObject.layer = layer;
            // Recurses so every descendant, not just direct children, gets the layer.
            for (int i = 0; i < t.childCount; i++) {
                Transform child = t.GetChild(i);
                child.gameObject.layer = layer;
                ChangeChildLayer(child, layer);
            }
        }

        /// <summary>
        /// 更新WidgetUI的层级，在obj所有父层级中最低深度panel的相应层级上，增加depth层级
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="depth">Depth.</param>
        public static void UpdateWidgetMinDepth(GameObject obj, int depth) {
            // GetComponentsInChildren without an argument skips inactive objects and includes
            // obj's own widget. Each widget is shifted by depth; for example, depths 0 and 3 with
            // depth = 10 become 10 and 13, keeping their relative order.
            UIWidget[] wArr = obj.GetComponentsInChildren<UIWidget>();
            for (int index = 0; index < wArr.Length; index++) {
                wArr[index].depth += depth;
            }
        }
        /// <summary>
        /// 设置obj的子panel层级关系，从startdepth 递增,按层级已经排好序返回index索引位置
        /// </summary>
        /// <returns>The target min panel.</returns>
        /// <param name="obj">Object.</param>
        public static int SetTargetMinPanel(GameObject obj, int depth) {
            // Includes inactive panels in the renumbering.
            var list = GetPanelSorted(obj, true);
            if (list != null) {
                int offindex = 0;
                for (; offindex < list.Count; offindex++) {
                    // Example: child panels at depths 7, 2 and 5 with depth = 10 are sorted to 2,
                    // 5, 7 and become 10, 11, 12. The method returns 13, the next free depth. With
                    // no UIPanel, depth comes back unchanged.
                    list[offindex].depth = depth + offindex;
                }
                return offindex + depth;
            }
            return depth;
        }

        /// <summary>
        /// 获取当前界面深度最深或者最浅的panel
        /// </summary>
        /// <returns>The target maximum depth.</returns>
        /// <param name="target"></param>
        /// <param name="maxDepth">true：获取在子集中层级最高的我panel，false：获取在子集中层级最低的panel</param>
        /// <param name="includeInactive">True：包含缓存面板，false：不获取缓存面板.</param>
        public static GameObject GetPanelDepthMaxMin(GameObject target, bool maxDepth, bool includeInactive) {
            var list = GetPanelSorted(target, includeInactive);
            // A non-null list always has at least one element, so taking its first or last entry
            // is in range.
            if (list != null) {
                if (maxDepth) {
                    return list[list.Count - 1].gameObject;
                }
                else {
                    return list[0].gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// 取得指定target深度值最大的子panel层级
        /// </summary>
        /// <param name="rootTrans">指定target.</param>
        /// <param name="includeInactive">默认不包含非激活界面.</param>
        public static int GetMaxTargetDepth(this Transform rootTrans, bool includeInactive = false) {
            if (rootTrans != null && rootTrans.gameObject != null) {
                return GetMaxTargetDepth(rootTrans.gameObject, includeInactive);
            }
            return -1;
        }
        /// <summary>
        /// 取得指定target深度值最大的子panel层级
        /// </summary>
        /// <returns>The max target depth.</returns>
        /// <param name="obj">指定target.</param>
        /// <param name="includeInactive">默认不包含非激活界面.</param>
        public static int GetMaxTargetDepth(GameObject obj, bool includeInactive = false) {
            int maxDepth = -1;
            var list = GetPanelSorted(obj, includeInactive);
            if (list != null) {
                // The last element of the ascending list has the largest depth, and -1 means no
                // UIPanel was found.
                return list[list.Count - 1].depth;
            }
            return maxDepth;
        }

        /// <summary>
        /// 获取有序排列的panel
        /// </summary>
        /// <returns>The panel sorted.</returns>
        /// <param name="target">Target.</param>
        /// <param name="includeInactive">True：包含缓存面板，false：不获取缓存面板.</param>
        static List<UIPanel> GetPanelSorted(GameObject target, bool includeInactive = false) {
            // The result includes a UIPanel on target itself.
            var panels = target.transform.GetComponentsInChildren<UIPanel>(includeInactive);
            // An empty result returns null instead of an empty list, and callers test for null to
            // mean there are no panels.
            if (panels.Length > 0) {
                List<UIPanel> list = new List<UIPanel>(panels);
                list.Sort(CompareSubPanels.instance);
                return list;
            }
            return null;
        }

        class CompareSubPanels : IComparer<UIPanel> {
            /// <summary>
            /// One shared comparer, reused by every sort.
            /// </summary>
            public static CompareSubPanels instance = new CompareSubPanels();

            public int Compare(UIPanel left, UIPanel right) {
                // Depth difference gives ascending order. Panels with equal depth have no
                // guaranteed order because List.Sort is unstable.
                return left.depth - right.depth;
            }
        }

        /// <summary>
        /// 删除背景
        /// </summary>
        /// <param name="basePanel"></param>
        public static void RemoveColloderBgInTarget(UIBasePanel basePanel) {
            // HasMask is cleared even when no background exists. The first ViewBg anywhere below
            // is looked up here, and its removal lands at end of frame.
            if (!basePanel)
                return;
            basePanel.HasMask = false;
            Transform tBg = basePanel.gameObject.FindDeepChild(ViewBgName);
            if (tBg) {
                GameObject.Destroy(tBg.gameObject);
            }
        }


        /// <summary>
        /// 添加一个背景碰撞体
        /// </summary>
        /// <param name="basePanel">target</param>
        /// <param name="maskName">mask all name</param>
        /// <param name="altas">altas</param>
        /// <param name="isTransparent">Is transparent.</param>
        /// <param name="bgClickEvent">Background touch event.</param>
        public static void AddColliderBgToTarget(UIBasePanel basePanel, string maskName, UIAtlas altas, bool isTransparent, UIEventListener.VoidDelegate bgClickEvent = null, UIEventListener.VectorDelegate bgDragEvent = null) {
            if (!basePanel)
                return;
            // HasMask is set before any branching, so it becomes true even when an existing
            // background is only rebound.
            basePanel.HasMask = true;


            // Any descendant named ViewBg counts. If one is found, nothing new is built and only
            // the handlers are rebound.
            Transform tBg = basePanel.gameObject.FindDeepChild(ViewBgName);
            if (tBg == null) {

                // The lowest-depth UIPanel below the panel, inactive ones included, hosts the
                // background; if there is no UIPanel at all, the panel object itself does.
                GameObject tarObj = GetPanelDepthMaxMin(basePanel.gameObject, false, true);
                if (tarObj == null) {
                    tarObj = basePanel.gameObject;
                }
                //增加Mask
                tBg = (new GameObject(ViewBgName)).transform;
                tarObj.AddChild(tBg);
                UIWidget bgSp = null;
                // Opaque mode draws the named atlas sprite, and transparent mode uses a bare
                // UIWidget that still gets a collider. NGUI creates the widget as a child of
                // ViewBg, which the else branch relies on through GetChild(0).
                if (!isTransparent) {
                    bgSp = NGUITools.AddSprite(tBg.gameObject, altas, maskName, int.MaxValue);
                }
                else {
                    bgSp = NGUITools.AddWidget<UIWidget>(tBg.gameObject, int.MaxValue);
                }
                Transform sTrans = bgSp.transform;
                UIStretch uiSh = sTrans.gameObject.AddComponent<UIStretch>();
                uiSh.style = UIStretch.Style.Both;
                //基础尺寸放大为1.5相对大小
                uiSh.relativeSize = new Vector2(1.5f, 1.5f);
                // The int.MaxValue depth passed at creation is replaced with -5, placing the
                // background behind higher-depth widgets in the same panel, at 0.8 alpha.
                bgSp.depth = -5;
                bgSp.alpha = 0.8f;
                // The collider lets the background receive the click and drag events bound below.
                NGUITools.AddWidgetCollider(sTrans.gameObject);

                if (bgClickEvent != null) {
                    MyEventListener.Get(sTrans.gameObject).onClick = bgClickEvent;
                    // The widget object is renamed to the panel's ID whenever a handler is bound.
                    sTrans.gameObject.name = basePanel.ID.ToString();
                }
                if (bgDragEvent != null) {
                    MyEventListener.Get(sTrans.gameObject).onDrag = bgDragEvent;
                    sTrans.gameObject.name = basePanel.ID.ToString();
                }
            }
            else {
                // Rebinds only the first child of an existing ViewBg. A null handler keeps
                // whatever was bound before, and a ViewBg with no children is left as is.
                if (tBg.transform.childCount > 0) {
                    Transform bgCollider = tBg.transform.GetChild(0);
                    if (bgClickEvent != null) {
                        MyEventListener.Get(bgCollider.gameObject).onClick = bgClickEvent;
                    }
                    if (bgDragEvent != null) {
                        MyEventListener.Get(bgCollider.gameObject).onDrag = bgDragEvent;
                    }
                }
            }
        }

        /// <summary>
        /// 增加背景Texture
        /// </summary>
        /// <param name="basePanel">基础UIbasePanel</param>
        /// <param name="textureBg">背景图片</param>
        /// <param name="bgClickEvent">背景触发事件</param>
        public static void AddIndistinctBgToTarget(UIBasePanel basePanel, Texture textureBg, UIEventListener.VoidDelegate bgClickEvent = null, UIEventListener.VectorDelegate bgDragEvent = null) {
            if (!basePanel)
                return;
            // Same flow as AddColliderBgToTarget, but with a screen-sized texture and no UIStretch
            // or alpha change.
            basePanel.HasMask = true;

            Transform tBg = basePanel.gameObject.FindDeepChild(ViewBgName);
            if (tBg == null) {

                GameObject tarObj = GetPanelDepthMaxMin(basePanel.gameObject, false, true);
                if (tarObj == null) {
                    tarObj = basePanel.gameObject;
                }
                //增加Mask
                tBg = (new GameObject(ViewBgName)).transform;
                tarObj.AddChild(tBg);

                UIWidget bgSp = null;
                GameObject bgShow = new GameObject("textureBg");
                // Placed on the layer named UI.
                bgShow.layer = LayerMask.NameToLayer("UI");
                UITexture bg = bgShow.AddComponent<UITexture>();
                bg.mainTexture = textureBg;
                // Sized a few pixels larger than the game width and height taken from EngineRule.
                bg.width = EngineRule.GameWidth + 6;
                bg.height = EngineRule.GameHeight + 4;

                // Parented directly under ViewBg with local position and scale reset, so it
                // becomes ViewBg's first child, the one the else branch rebinds.
                bg.transform.parent = tBg.transform;
                bg.transform.localPosition = Vector3.zero;
                bg.transform.localScale = Vector3.one;

                bgSp = bg;

                Transform sTrans = bgSp.transform;

                bgSp.depth = -5;

                // The collider makes the texture receive the click and drag handlers below.
                NGUITools.AddWidgetCollider(sTrans.gameObject);

                if (bgClickEvent != null) {
                    MyEventListener.Get(sTrans.gameObject).onClick = bgClickEvent;
                    sTrans.gameObject.name = basePanel.ID.ToString();
                }
                if (bgDragEvent != null) {
                    MyEventListener.Get(sTrans.gameObject).onDrag = bgDragEvent;
                    sTrans.gameObject.name = basePanel.ID.ToString();
                }
            }
            else {
                // Like the collider variant, only the first child of an existing ViewBg is
                // rebound, and null handlers leave earlier bindings in place.
                if (tBg.transform.childCount > 0) {
                    Transform bgCollider = tBg.transform.GetChild(0);
                    if (bgClickEvent != null) {
                        MyEventListener.Get(bgCollider.gameObject).onClick = bgClickEvent;
                    }
                    if (bgDragEvent != null) {
                        MyEventListener.Get(bgCollider.gameObject).onDrag = bgDragEvent;
                    }
                }
            }
        }



  
        /// <summary>
        /// 为按钮增加respone事件
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="callback"></param>
        public static void SetButtonEventDelegate(UIButton btn, EventDelegate.Callback callback) {
            // A null callback returns before the button is activated, so its active state stays as
            // it was.
            if (callback == null)
                return;
            btn.gameObject.SetActive(true);
            // EventDelegate.Set replaces the existing onClick list with this single callback.
            EventDelegate.Set(btn.onClick, callback);
        }

        public static void ChangeButtonState(UIButton btn, bool isActive) {
            // Swaps only the normal-state sprite name: the pressed sprite when active, the
            // disabled sprite otherwise. The button's enabled state is untouched.
            btn.normalSprite = isActive ? btn.pressedSprite : btn.disabledSprite;
        }
    }

}
