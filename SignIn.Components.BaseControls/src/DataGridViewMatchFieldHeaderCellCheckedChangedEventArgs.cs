/*
 * Event argument types for header-cell changes: one carries the new checked state, the other the
 * old and new names of a matched field. Handlers can read these values but cannot change them once
 * the arguments are built.
 */
using System;

namespace SignIn.Components.BaseControls
{
    public class DataGridViewMatchFieldHeaderCellCheckedChangedEventArgs : EventArgs
    {
      
        public DataGridViewMatchFieldHeaderCellCheckedChangedEventArgs(bool bChecked)
        {
            Checked = bChecked;
        }

        public bool Checked { get; private set; }
    }

    public class DataGridViewMatchFieldHeaderCellMatchedFieldChangedEventArgs : EventArgs
    {

        public DataGridViewMatchFieldHeaderCellMatchedFieldChangedEventArgs(string oldFieldName, string newFieldName)
        {
            NewFieldName = newFieldName;
            OldFieldName = oldFieldName;
        }

        public string OldFieldName { get; private set; }
        public string NewFieldName { get; private set; }
    }
}
