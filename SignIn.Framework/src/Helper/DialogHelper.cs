/*
 * Shows an open-file dialog limited to jpg, bmp and png files. It returns the chosen path or the
 * callback's result for it, and an empty string when the dialog is cancelled.
 */
using System;

namespace SignIn.Framework.Helper
{
    using System.Windows.Forms;

    public class DialogHelper
    {
        public static string ChooseImageFile(Func<string, string> afterChooseFunc)
        {
            var file = new OpenFileDialog();
            file.Filter = " 图像文件(*.jpg;*.bmp;*.png)|*.jpg;*.bmp;*.png";
            if (file.ShowDialog() == DialogResult.OK)
            {
                if (afterChooseFunc != null)
                {
                    return afterChooseFunc(file.FileName);
                }
                return file.FileName;
            }
            return string.Empty;
        }

    }
}
