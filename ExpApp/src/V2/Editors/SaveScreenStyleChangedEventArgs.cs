/*
 * Event data for a style change in one screen section: it carries the section name with the old
 * and new ScreenStyle, all set once by the constructor and read-only after that.
 */
using System;
using ExpApp.Classes;

namespace ExpApp.V2.Editors
{
    public class SaveScreenStyleChangedEventArgs : EventArgs
    {
        public SaveScreenStyleChangedEventArgs(string section, ScreenStyle oldStyle, ScreenStyle newStyle)
        {
            Section = section;
            OldStyle = oldStyle;
            NewStyle = newStyle;
        }

        public ScreenStyle OldStyle { get; private set; }
        public ScreenStyle NewStyle { get; private set; }
        public string Section { get; private set; }
    }
}
