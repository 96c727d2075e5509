/*
 * Lets the user pick a photo folder and the join field that photo file names are matched against,
 * then hands off to the owning container to do the matching. The chosen folder is written to the
 * container's CurrentEntity as soon as it is picked. The field is stored only after Next passes
 * validation, followed by an optional replace prompt and DoMatchJoinPhoto.
 */
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.BatchAddPhoto
{
    public partial class UcSelectPhotoPath : UcBaseSubStep
    {
        public UcBatchAddPhotoContainer OperationContainer { get; private set; }

        /// <summary>
        /// The container is assigned before InitializeComponent, so the handlers wired there can
        /// rely on OperationContainer being set.
        /// </summary>
        public UcSelectPhotoPath(UcBatchAddPhotoContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            OperationContainer = container;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IList<CLEventUserJoinField> fieldList = ApplicationFramework.CurrentEvent.GetCurrentFields(0);
            fieldList = fieldList.Where(t => { return ApplicationFramework.EventFieldAuthorizer.FieldCanShow(t); }).ToList();
            // DisplayMember and ValueMember are set before DataSource, so items show DisplayName
            // and carry FieldName. Only fields the authorizer allows are listed, and the first one
            // is preselected.
            cbJoinField.DisplayMember = "DisplayName";
            cbJoinField.ValueMember = "FieldName";
            cbJoinField.DataSource = fieldList;
            cbJoinField.SelectedIndex = 0;
        }

        /// <summary>
        /// An item whose FieldName is "-1" is a placeholder and counts as no selection.
        /// </summary>
        private const string WaitSelectFieldName = "-1";
        public override bool CanToNextStep()
        {
            CLEventUserJoinField photoMatchField = cbJoinField.SelectedItem as CLEventUserJoinField;
            if (photoMatchField == null || photoMatchField.FieldName == WaitSelectFieldName)
            {
                ShowWarning(SR.GetResource("请选择图片的命名方式！"), "警告");
                return false;
            }
            // The folder is checked again at this point because it may have been removed after it
            // was chosen.
            if (string.IsNullOrEmpty(OperationContainer.CurrentEntity.SourcePath) || !Directory.Exists(OperationContainer.CurrentEntity.SourcePath))
            {
                ShowWarning(SR.GetResource("请选择一个有效的图片文件夹！"), "警告");
                return false;
            }
            return true;
        }
        private void panelSelectFile_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                OperationContainer.CurrentEntity.SourcePath = folderBrowserDialog.SelectedPath;
                DisplayFileName(OperationContainer.CurrentEntity.SourcePath);
            }
        }

        private void DisplayFileName(string fileName)
        {
            // Paths longer than 15 characters are cut to the first 3 and the last 9 characters,
            // for example "C:\Users\me\Pictures\event" becomes "C:\...res\event". The full path
            // goes in the tooltip.
            if (fileName.Length > 15)
            {
                lblFileName.Text = fileName.Substring(0, 3) + "..." + fileName.Substring(fileName.Length - 9);
                toolTip.SetToolTip(lblFileName, fileName);
            }
            else
            {
                lblFileName.Text = fileName;
            }
        }

        private void btnToNext_Click(object sender, EventArgs e)
        {
            if (CanToNextStep())
            {
                OperationContainer.CurrentEntity.NameField = cbJoinField.SelectedItem as CLEventUserJoinField;
                // A prompt appears only if some joiners already have photos, and OK means replace
                // them. Otherwise there is nothing to replace, so the flag is false.
                if (OperationContainer.GetHasPhotoJoinCount() > 0)
                {
                    var isReplaceOldPhotoForm = new FrmHandleIsReplacePhoto();
                    OperationContainer.CurrentEntity.IsReplaceOldPhoto = (FrmProgress.ShowAnyForm(this.ParentForm, isReplaceOldPhotoForm) == DialogResult.OK);
                }
                else
                {
                    OperationContainer.CurrentEntity.IsReplaceOldPhoto = false;
                }
                OperationContainer.DoMatchJoinPhoto();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing disposes the whole container, not just this step.
            OperationContainer.Dispose();
        }
    }
}
