using System.Collections.Generic;
using ExpApp.Classes;
using ExpApp.V2.Editors;

namespace ExpApp.V2.Views
{
    /// <summary>
    /// A screen as shown (not edited): the style editor of its section with editing off.
    /// </summary>
    public class UcWinScreenView : UcScreenStyleEditor
    {
        public UcWinScreenView()
        {
        }

        public UcWinScreenView(string iniSection, StyleManager manager, IList<string> fields)
            : base(iniSection, manager, fields)
        {
        }

        protected override bool CanEdit
        {
            get { return false; }
            set { base.CanEdit = false; }
        }
    }
}
