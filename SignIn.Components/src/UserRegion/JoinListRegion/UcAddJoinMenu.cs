/*
 * Offers two ways to add attendees: each button builds its own editor, hands it to OwnerContainer
 * to show, then disposes this menu, so the menu closes after one choice.
 */
using System;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion
{
    public partial class UcAddJoinMenu : BaseControls.UcTransparentBase
    {
        public UcAddJoinMenu()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Passed to the batch importer as its FromControl, so set it before the batch button is
        /// clicked.
        /// </summary>
        public UcBase OwnerUserControl { get; set; }

        private void btnAddJoin_Click(object sender, EventArgs e)
        {
            UcAddOrUpdateEventJoin ucModel = new UcAddOrUpdateEventJoin("");
            OwnerContainer.Show(ucModel);
            Dispose();
        }

        private void btnBatchAdd_Click(object sender, EventArgs e)
        {
            ImportJoinRegion.v1.UcEventJoinImporter ucModel = new ImportJoinRegion.v1.UcEventJoinImporter();
            ucModel.FromControl = OwnerUserControl;
            OwnerContainer.Show(ucModel);
            Dispose();
        }
    }
}
