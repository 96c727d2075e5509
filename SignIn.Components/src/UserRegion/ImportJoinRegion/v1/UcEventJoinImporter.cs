// UcEventJoinImporter: the attendee import wizard (missing in the first commit) that SubUcSelectFile, SubUcImportResult,
// FrmExportCanImportJoins and UcAddJoinMenu use, in its plainest working form on ImportEventJoinV1Presenter:
// choose the file (SubUcSelectFile) -> titles matched to the event's fields by name, the others in FrmMatchField (mobile, else name, tells existing joins), rows read, checked and imported -> result (SubUcImportResult);
// a failed read or import returns to the file step.
namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    using SignIn.Framework;
    using SignIn.Framework.Extensions;
    using SignIn.Framework.Resource;
    using SignIn.Presenters;
    using SignIn.ViewInterfaces;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public class UcEventJoinImporter : UcTempImportContainer, IViewBase
    {
        private const int SelectFileStep = 1;
        private const int ImportingStep = 2;
        private const int ResultStep = 3;

        public UcEventJoinImporter()
        {
            Presenter = new ImportEventJoinV1Presenter(this);
            StepViews.Add(SelectFileStep, new SubStep(() => new SubUcSelectFile(this)));
            StepViews.Add(ImportingStep, new SubStep(() => new UcBaseSubStep { Controls = { new Label { Text = SR.GetResource("正在导入..."), AutoSize = true } } }));
            StepViews.Add(ResultStep, new SubStep(() => new SubUcImportResult(this)));
            // 文件检查通过后进入导入步骤：读取并验证数据，再导入，完成后显示结果
            OnStepChange += (s, e) =>
            {
                if (CurrentStep != ImportingStep) return;
                MatchTitlesToFields();
                Presenter.ReadAndValidateData();
            };
            Presenter.ReadAndValidateDataCompleted += (s, e) => Presenter.DoImport();
            Presenter.ImportSuccessed += (s, e) => UiInvoke(() => ToStep(ResultStep));
            Load += (s, e) =>
            {
                if (DesignMode) return;
                Presenter.InitView();
                ToStep(SelectFileStep);
            };
        }

        public ImportEventJoinV1Presenter Presenter { get; private set; }

        /// <summary>
        /// 按标题匹配当前活动的字段（显示名或字段名相同），其余的列在 FrmMatchField 中选择字段（已匹配的不再列出）；取消的列不导入
        /// </summary>
        private void MatchTitlesToFields()
        {
            var fields = ApplicationFramework.CurrentEvent.GetCurrentFields(0, true);
            foreach (var info in CurrentEntity.FieldMatchInfos)
            {
                info.MatchedField = fields.FirstOrDefault(f => f.DisplayName == info.ColTitle) ?? fields.FirstOrDefault(f => f.FieldName == info.ColTitle);
            }
            foreach (var info in CurrentEntity.FieldMatchInfos.Where(t => t.MatchedField == null))
            {
                using (var dialog = new FrmMatchField(info.ColTitle, CurrentEntity.FieldMatchInfos.Where(t => t.MatchedField != null).Select(t => t.MatchedField.FieldName).ToList()))
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK) info.MatchedField = fields.FirstOrDefault(f => f.FieldName == dialog.MatchedField.FieldName) ?? dialog.MatchedField;
                }
            }
            foreach (var info in CurrentEntity.FieldMatchInfos) info.IsImport = info.MatchedField != null;
            // 以手机号（未导入手机号时以姓名）识别已有的参会人员：相同者更新，其余新增
            var matched = CurrentEntity.FieldMatchInfos.Where(t => t.IsImport).Select(t => t.MatchedField).ToList();
            CurrentEntity.PrimaryKeyFields = matched.Where(f => f.FieldName == "Mobile").ToList();
            if (!CurrentEntity.PrimaryKeyFields.Any()) CurrentEntity.PrimaryKeyFields = matched.Where(f => f.FieldName == "RealName").ToList();
        }

        /// <summary>
        /// 读取或导入失败：显示错误后回到选择文件的步骤
        /// </summary>
        public new void HandleException(Exception ex)
        {
            base.HandleException(ex);
            BeginInvoke(new Action(() => ToStep(SelectFileStep)));
        }

        /// <summary>
        /// 导入完成或取消后返回的界面
        /// </summary>
        public UserControl FromControl { get; set; }

        /// <summary>
        /// 选好文件后检查文件并匹配标题
        /// </summary>
        public void SelectImportFileCompleted()
        {
            Presenter.SelectImportFileCompleted();
        }
    }
}
