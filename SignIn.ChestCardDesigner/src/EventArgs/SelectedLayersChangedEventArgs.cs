/*
 * Event data listing the layers currently selected on the canvas.
 */
using SignIn.ChestCardDesigner.Layers;

namespace SignIn.ChestCardDesigner.EventArgs
{
    /// <summary>
    /// 画布中选中的图层改变
    /// </summary>
    internal class SelectedLayersChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="layers">选中图层列表</param>
        internal SelectedLayersChangedEventArgs(LayerBase[] layers)
        {
            // A null list becomes an empty array, so handlers can enumerate SelectedLayers without
            // a null check.
            this.SelectedLayers = layers ?? new LayerBase[0];
        }

        /// <summary>
        /// 选中图层列表
        /// </summary>
        internal LayerBase[] SelectedLayers { get; private set; }
    }
}
