/*
 * Text layer constructed from a join field name and its sample text, otherwise behaving like
 * TextLayer.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    /// <summary>
    /// 参会人字段文本图层：Name 为字段名，Text 为设计时显示的示例文字，打印时换成参会人的值。
    /// </summary>
    internal class FieldTextLayer : TextLayer
    {
        public FieldTextLayer(string name, string text)
        {
            this.Name = name;
            this.Text = text;
        }
    }
}
