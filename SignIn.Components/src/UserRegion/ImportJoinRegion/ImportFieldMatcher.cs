using System.Windows.Forms;
using SignIn.Components.BaseControls;

namespace SignIn.Components.UserRegion.ImportJoinRegion
{
    /// <summary>
    ///     表示从外部导入的人员信息中的字段匹配器，用来对导入文件中的Excel或Word表格中的标题和程序内部表头的选择
    /// </summary>
    public class ImportFieldMatcher
    {
        /// <summary>
        ///     获取或设置导入文件中的标题字段
        /// </summary>
        public string SourceTitle { get; set; }

        /// <summary>
        ///     获取或设置标题选择框
        /// </summary>
        public ComboBoxEx ObjectSelector { get; set; }

        /// <summary>
        ///     获取或设置解析出的SourceTitle使用的描述
        /// </summary>
        public Label DescriptionLable { get; set; }

        /// <summary>
        ///     获取或设置SourceTitle所匹配的字段
        /// </summary>
        public string MatchedFieldName { get; set; }

        /// <summary>
        ///     获取或设置选择框
        /// </summary>
        public CheckBox Selector { get; set; }
    }
}
