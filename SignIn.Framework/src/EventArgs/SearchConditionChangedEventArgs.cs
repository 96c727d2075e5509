/*
 * Carries the previous and new filter conditions of a search. Both are stored unchecked, so
 * handlers must allow either to be null.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class SearchConditionChangedEventArgs : System.EventArgs
    {
        public SearchConditionChangedEventArgs(Common.Filters.FilterCondition oldCondition, Common.Filters.FilterCondition newCondition)
        {
            OldCondition = oldCondition;
            NewCondition = newCondition;
        }

        public Common.Filters.FilterCondition OldCondition { get; private set; }

        public Common.Filters.FilterCondition NewCondition { get; private set; }
    }
}
