namespace SignIn.Components {
    using SignIn.Framework.Resource;
    using System.Windows.Forms;

    /// <summary>
    /// Message窗口
    /// </summary>
    public class MessageFrom {
        #region  消息Message提示框
        /// <summary>
        /// 消息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static DialogResult ShowMessage (string message, string title = "提示") {
            // The default title is a resource key; SR.GetResource turns it into the localized
            // caption before the dialog is shown.
            title = SR.GetResource (title);

            // The title has already been passed through SR.GetResource here, and the overload
            // called next passes it through again, so a title is looked up twice on this path.
            return ShowMessage (null, message, title);
        }

        /// <summary>
        /// 提示
        /// </summary>
        /// <param name="ownerWindow"></param>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static DialogResult ShowMessage (IWin32Window ownerWindow, string message, string title = "提示") {
            title = SR.GetResource (title);

            // A null owner is allowed; the overloads without an owner pass null, and MessageBox
            // then uses no explicit parent window.
            return MessageBox.Show (ownerWindow, message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion

        #region  警告
        /// <summary>
        /// 警告
        /// </summary>
        /// <param name="warning"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning (string warning, string title = "警告") {
            title = SR.GetResource (title);

            // The warning title is looked up here and again in the owner overload, so the lookup
            // runs twice.
            return ShowWarning (null, warning, title);
        }

        /// <summary>
        /// 警告
        /// </summary>
        /// <param name="ownerWindow"></param>
        /// <param name="warning"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning (IWin32Window ownerWindow, string warning, string title = "警告") {
            title = SR.GetResource (title);

            return MessageBox.Show (ownerWindow, warning, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion

        #region  错误
        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="error"></param>
        /// <param name="title"></param>
        public static void ShowError (string error, string title = "错误") {
            title = SR.GetResource (title);

            // Unlike the other helpers, ShowError returns nothing, so callers cannot read which
            // button closed the dialog.
            ShowError (null, error, title);
        }

        /// <summary>
        /// 错误
        /// </summary>
        /// <param name="ownerWindow"></param>
        /// <param name="error"></param>
        /// <param name="title"></param>
        public static void ShowError (IWin32Window ownerWindow, string error, string title = "错误") {
            title = SR.GetResource (title);

            MessageBox.Show (ownerWindow, error, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region 提示
        /// <summary>
        /// 提示
        /// </summary>
        /// <param name="ownerWindow"></param>
        /// <param name="question"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestion (IWin32Window ownerWindow, string question, string title = "提示",
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) {
            title = SR.GetResource (title);

            // Only Yes or No can come back; defaultButton picks which one Enter selects, Button1
            // being Yes.
            return MessageBox.Show (ownerWindow, question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }
        #endregion
    }
}
