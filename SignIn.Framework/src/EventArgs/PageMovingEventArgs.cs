/*
 * Describes a page move from one index to another.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class PageMovingEventArgs:System.EventArgs
    {
        public PageMovingEventArgs(int sourceIndex,int moveToIndex)
        {
            // Target indexes start at 1, and moving to 0 or below throws
            // ArgumentOutOfRangeException. The source index is not checked at all.
            if (moveToIndex < 1)
                throw new ArgumentOutOfRangeException("moveToIndex");

            SourcePageIndex = sourceIndex;
            MoveToPageIndex = moveToIndex;
        }

        public int SourcePageIndex { get; private set; }

        public int MoveToPageIndex { get; private set; }
    }
}
