/*
 * Paging event data from a source page index to a target index. The constructor requires the
 * target to be 1 or more and leaves the source index unchecked.
 */
using System;

namespace SignIn.Common.EventArgs
{
    public class PageMovingEventArgs : System.EventArgs
    {
        #region IRequest 成员

        public PageMovingEventArgs(int sourceIndex, int moveToIndex)
        {
            if (moveToIndex < 1)
                throw new ArgumentOutOfRangeException("moveToIndex");

            SourcePageIndex = sourceIndex;
            MoveToPageIndex = moveToIndex;
        }

        public int SourcePageIndex { get; private set; }

        public int MoveToPageIndex { get; private set; }

        #endregion
    }
}
