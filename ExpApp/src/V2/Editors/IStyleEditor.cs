namespace ExpApp.V2.Editors
{
    /// <summary>
    /// A screen style editor as FrmMain drives it: change check and save, reload, preview.
    /// </summary>
    public interface IStyleEditor
    {
        bool HasChanged();
        void SaveChange();
        void ReloadStyle();
        void ShowPreview();
        void StopPreview();
    }
}
