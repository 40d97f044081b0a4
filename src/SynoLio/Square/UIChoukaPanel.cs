/*
 * Plays a reveal animation for one reward result. OnShowPanel hides entries left from earlier
 * showings and calls UpdateList, which counts items and cards and schedules StartShow one second
 * later. StartShow resets currentIndex and runs Tween once, and loops Tween every half second only
 * when there is more than one entry. Each Tween call fills one grid entry (items first, then
 * cards), flies it from the "baoxiangdonghua" child to its cell while spinning it, and advances
 * currentIndex. Tween removes its own handler once every entry is shown, and hiding the panel
 * removes it too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIFramework;

namespace SynoLio.Square
{
    public class UIChoukaPanel:UIBasePanel
    {
        /// <summary>
        /// Start position for every entry, converted to the grid's local space so TweenPosition can
        /// use it directly as its from value.
        /// </summary>
        Vector3 point ;
        Vector3 pos;
        float duration = 0.3f;
        public RewardResultVo vo;

        /// <summary>
        /// The click listener gets whatever this field holds when AddDelegate runs, so it must be
        /// assigned before then; later assignments are not picked up.
        /// </summary>
        public UIEventListener.VoidDelegate GetCard;
        
        private UIGrid choukaGrid;
        
        /// <summary>
        /// Index of the next entry Tween shows, from 0 up to allCounts; indexes below itemCount are
        /// items and the rest are cards.
        /// </summary>
        public int currentIndex;
        private int allCounts;

        Vector3 end;
        public int itemCount;
        public int cardCount;

        /// <summary>
        /// Entries are created lazily by Tween and kept across showings, so a later reward reuses
        /// them and adds only the missing ones.
        /// </summary>
        List<UIBagItem> itemList = new List<UIBagItem>();
        
        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
            m_PanelProperty.panelType = UIPanelType.Secondary;
        }

        protected override void OnBindPanelElements()
        {
            choukaGrid =GameObjectUtil.FindChildGO(this.transform, "Panel/GETAnchor").GetComponent<UIGrid>();

            point= choukaGrid.transform.InverseTransformPoint(transform.Find("baoxiangdonghua").position);
            
            // A full turn on Z, so each entry spins once while it flies in.
            end = new Vector3(0f, 0f, 360f);
        }

        protected override void AddDelegate()
        {
            MyEventListener.Get(transform.Find("Texture").gameObject).onClick = GetCard;
        }


        public override void InitData(object par)
        {
            vo = par as RewardResultVo;
        }

        protected override void OnShowPanel()
        {
            if (vo == null)
            {
                UIDialog.Show("erro_not_RewardResultVo");
                return;
            }
            
            // Hidden here so entries from a previous, larger reward do not stay visible before
            // Tween reaches them.
            itemList.ForEach(a => a.go.SetActive(false));
            
            UpdateList();
        }
        
        public void CreateItem()
        {
            itemList.Add( BagItemUtil.GetBagItem(choukaGrid.gameObject));
        }

        public void Tween()
        {
            // With 3 entries, the loop call after index 2 finds currentIndex 3 and unregisters
            // itself.
            if (currentIndex >= allCounts)
            {
                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(Tween));
                return;
            }

            // Entries are added one per call, so a single add makes index currentIndex valid.
            if (itemList.Count <= currentIndex)
            {
                CreateItem();
            }

            // With 2 items and 3 cards, indexes 0–1 show vo.items and indexes 2–4 show
            // vo.cards[0..2] through currentIndex - itemCount.
            if (currentIndex < itemCount)
            {
                itemList[currentIndex].UpdateItem(vo.items[currentIndex]);
            }
            else if(currentIndex < allCounts)
            {
                itemList[currentIndex].UpdateCard(vo.cards[currentIndex - itemCount].cardId);
            }

            // A lone entry goes to column 2 of the five-column layout, on the second row.
            if (allCounts == 1)
            {
                pos = new Vector3(2 * choukaGrid.cellWidth, -choukaGrid.cellHeight, 0f);
            }
            else
            {
                // Five entries per row: index 7 lands at (2 * cellWidth, -cellHeight).
                pos = new Vector3((currentIndex % 5) * choukaGrid.cellWidth, (currentIndex / 5) * -choukaGrid.cellHeight, 0f);
            }
            TweenPosition tpos = itemList[currentIndex].go.GetComponent<TweenPosition>();
            // A reused tween keeps its earlier from and duration; only the target changes.
            if (tpos)
            {
                tpos.to = pos;
            }
            else
            {
                tpos = itemList[currentIndex].go.AddComponent<TweenPosition>();
                tpos.from = point;
                tpos.to = pos;
                tpos.duration = duration;
            }
            
            // Resetting first makes every showing start from point.
            tpos.ResetToBeginning();
            tpos.PlayForward();
            
            TweenRotation trotation = itemList[currentIndex].go.GetComponent<TweenRotation>();

            if (!trotation)
            {
                trotation = itemList[currentIndex].go.AddComponent<TweenRotation>();
                // The start angle is captured only when the component is first added.
                trotation.from = itemList[currentIndex].go.transform.localEulerAngles;
                trotation.to = end;
                trotation.duration = duration;
            }

            trotation.ResetToBeginning();
            trotation.PlayForward();
            currentIndex++;
        }

        public void UpdateList()
        {
            // Null lists count as empty; with both empty, allCounts is 0 and the first Tween call
            // just unregisters.
            itemCount = vo.items == null ? 0 : vo.items.Count;
            cardCount = vo.cards == null ? 0 : vo.cards.Count;
            allCounts = itemCount + cardCount;

            TimerBaseManager<TimerManager>.instance.DoOnce(1000, new Handler(StartShow));
        }


        public void StartShow()
        {
            // The delayed call can arrive after the panel was hidden; in that case nothing starts.
            if (gameObject == null ||!gameObject.activeSelf)
            {
                return;
            }
            currentIndex = 0;
            Tween();
            // A single entry was already shown by the call above, so no loop is needed.
            if (allCounts > 1)
            {
                TimerBaseManager<TimerManager>.instance.DoLoop(500, new Handler(Tween));
            }
        }
        
        protected override void OnHidePanel()
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(Tween));
        }
    }
}
