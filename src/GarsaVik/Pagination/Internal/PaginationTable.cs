/*
 * Lays out the paginated list's items by chaining each one to the previous, instead of using
 * UITable's whole-grid layout. SetPosition places one item from the position and bounds of a
 * neighbour, so the handler can position a single newly created item at either end of its window.
 * Reposition applies that chain across all current children, while RefreshTable falls back to
 * UITable's own layout.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GarsaVik.Pagination.Internal
{
    public class PaginationTable : UITable
    {
        public UIScrollView _ScrollView;

        public PaginationHandler _PaginationHandler;

        private bool mIsInit;

        public bool IsInit { get { return mIsInit && mInitDone; } }

        public void InitTable()
        {
            //very imp - else - only bottom component will be displayed;
            if (columns == 0)
                columns = 1;

            Init();
        }
        
        public void SetPosition(int prevIndex, Transform prevItem, int currIndex, Transform currItem)
        {
            Bounds prevebounds, currbounds;
            prevebounds = NGUIMath.CalculateRelativeWidgetBounds(prevItem);
            currbounds = NGUIMath.CalculateRelativeWidgetBounds(currItem);

            // Index divided by columns gives the row, and the remainder gives the column. Example
            // with columns 1, prev 3 and curr 4: rows 3 and 4 give levelDiff -1 and a column
            // difference of 0. For vertical movement, y then drops by both half-heights plus
            // padding.y, which puts curr below prev.
            int prevLevel = Mathf.FloorToInt(prevIndex/columns);
            int prevIndexInLevel = prevIndex - (prevLevel * columns);
            int currLevel = Mathf.FloorToInt(currIndex/columns);
            int currIndexInLevel = currIndex - (currLevel * columns);

            int levelDiff = prevLevel - currLevel;
            int indexInLevelDiff = prevIndexInLevel - currIndexInLevel;

            Vector3 pos = prevItem.localPosition;
            if (_ScrollView.movement == UIScrollView.Movement.Vertical || _ScrollView.movement == UIScrollView.Movement.Unrestricted || _ScrollView.movement == UIScrollView.Movement.Custom)
            {
                pos.x += -indexInLevelDiff * (prevebounds.extents.x + padding.x + currbounds.extents.x);
                pos.y += levelDiff * (prevebounds.extents.y + padding.y + currbounds.extents.y);
            }
            else if (_ScrollView.movement == UIScrollView.Movement.Horizontal)
            {
                // Horizontal lists swap the axes: rows run along x and columns along y.
                pos.x += -levelDiff * (prevebounds.extents.x + padding.x + currbounds.extents.x);
                pos.y += indexInLevelDiff * (prevebounds.extents.y + padding.y + currbounds.extents.y);
            }

            currItem.localPosition = pos;
        }

        public override void Reposition()
        {
            if (Application.isPlaying && !mInitDone && NGUITools.GetActive(this)) Init();
            mReposition = false;

            Transform myTrans = transform;
            List<Transform> itemsWithActiveIndex = GetChildList();

            // The first child keeps its position, and every later child is placed from the one
            // before it. Without children, only the panel constraint below applies.
            if(itemsWithActiveIndex.Count > 0)
                RepositionActiveItems(itemsWithActiveIndex);

            if (keepWithinPanel && mPanel != null)
            {
                mPanel.ConstrainTargetToBounds(myTrans, true);
                if (_ScrollView != null) _ScrollView.UpdateScrollbars(true);
            }
        }

        public void RefreshTable()
        {
            base.Reposition();
        }

        protected void RepositionActiveItems(List<Transform> itemColl)
        {
            for (int i = 0; i < itemColl.Count - 1; i++)
            {
                SetPosition(i, itemColl[i], i + 1, itemColl[i + 1]);
            }
        }
    }
}
