/*
 * Extensions for NGUI UIScrollView that jump an active view to an edge by setting normalized drag
 * amounts, and read the current position back in the same normalized form. ResetPositionToLeft
 * uses the same (0, 0) amount as ResetPositionToTop.
 */
using UnityEngine;

	public static class ScrollViewUtil
	{
		public static void ResetPositionToBottom(this UIScrollView pView)
		{
            if (NGUITools.GetActive(pView))
            {
                // Applies the amount once without updating scrollbars and then again with the
                // scrollbar update.
                pView.SetDragAmount(0, 1, false);
                pView.SetDragAmount(0, 1, true);
            }
		}

        public static void ResetPositionToTop(this UIScrollView pView)
        {
            if (NGUITools.GetActive(pView))
            {
                pView.SetDragAmount(0, 0, false);
                pView.SetDragAmount(0, 0, true);
            }
        }

        public static void ResetPositionToLeft(this UIScrollView pView)
        {
            if (NGUITools.GetActive(pView))
            {
                pView.SetDragAmount(0, 0, false);
                pView.SetDragAmount(0, 0, true);
            }
        }

        public static void ResetPositionToRight(this UIScrollView pView)
        {
            if (NGUITools.GetActive(pView))
            {
                pView.SetDragAmount(1, 0, false);
                pView.SetDragAmount(1, 0, true);
            }
        }

        /// <summary>
        /// Return the current content position.
        /// </summary>

        public static Vector2 CurrentPosition(this UIScrollView scrollView)
        {
            // Reverses the drag-amount calculation: the view centre's offset within the scrollable
            // range becomes a fraction from 0 to 1.
            Vector4 drawRect = scrollView.panel.finalClipRegion;
            Bounds b = scrollView.bounds;

            // Content with zero width or zero height yields (0, 0).
            if (b.min.x == b.max.x || b.min.y == b.max.y) return new Vector2();

            float hw = drawRect.z * 0.5f;
            float hh = drawRect.w * 0.5f;
            float left = b.min.x + hw;
            float right = b.max.x - hw;
            float bottom = b.min.y + hh;
            float top = b.max.y - hh;

            // Soft clipping widens the range by the softness on each side.
            if (scrollView.panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                left -= scrollView.panel.clipSoftness.x;
                right += scrollView.panel.clipSoftness.x;
                bottom -= scrollView.panel.clipSoftness.y;
                top += scrollView.panel.clipSoftness.y;
            }

            Vector4 baseRegion = scrollView.panel.baseClipRegion;
            Vector2 offset = scrollView.panel.clipOffset;

            Vector2 cr = new Vector2(
                    baseRegion.x + offset.x,
                    baseRegion.y + offset.y);

            // x is measured from the left edge and y from the top. With left 0, right 200 and a
            // centre x of 50, x is 0.25. An axis that cannot move reports 0.
            Vector2 backPos = new Vector2(
                (scrollView.canMoveHorizontally) ? (cr.x - left) / (right - left) : 0f,
                (scrollView.canMoveVertically) ? (cr.y - top) / (bottom - top) : 0f);

            return backPos;
        }
    }
