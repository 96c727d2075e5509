/*
 * Draws a DateTimePicker with a custom background fill and a rectangular border by intercepting
 * paint messages in WndProc. Erase requests fill the stored back color into the DC that the
 * message supplies. Non-client paint is replaced by a sequence of erase, print-client and paint
 * messages aimed at the whole-window DC. Ordinary paint lets the base control draw first and then
 * strokes the border over the window DC using BorderSize and BorderColor.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// Windows窗体带边框的时间选择控件
    /// </summary>
    public class NoBorderDateTimePicker : DateTimePicker
    {
        /// <summary>
        /// The default border is 2 pixels wide in ControlDark.
        /// </summary>
        public NoBorderDateTimePicker()
        {
            this.BorderSize = 2;
            this.BorderColor = SystemColors.ControlDark;
        }

        #region Win32相关函数
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(System.IntPtr hwnd, int wMsg, System.IntPtr wParam, object lParam);
        [DllImport("user32")]
        private static extern System.IntPtr GetWindowDC(System.IntPtr hWnd);
        [DllImport("user32")]
        private static extern int ReleaseDC(System.IntPtr hWnd, System.IntPtr hDC);
        /// <summary>
        /// These are the message identifiers used by WndProc; WM_PRINTCLIENT is only ever sent from
        /// this class, never handled here.
        /// </summary>
        private const int WM_ERASEBKGND = 0x14;
        private const int WM_NC_PAINT = 0x85;
        private const int WM_PAINT = 0xF;
        private const int WM_PRINTCLIENT = 0x318;
        #endregion

        #region 公共属性
        /// <summary>
        /// 获取或设置控件边框颜色
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// 获取或设置控件边框大小
        /// </summary>
        public int BorderSize { get; set; }

        /// <summary>
        /// 获取或设置控件的客户区背景色
        /// </summary>
        private Color _backColor = Color.White;
        /// <summary>
        /// The value is kept only in _backColor and is not passed to the base DateTimePicker. Its
        /// only use is the fill done in response to WM_ERASEBKGND.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
            }
        }
        #endregion

        /// <summary>
        /// 处理Windows窗体消息的重载。
        /// 目前思路是拦截绘制相关消息1）拦截擦除背景消息；2）拦截非客户区绘制消息；3）拦截控件绘制消息
        /// 处理非客户区和客户区绘制请求
        /// https://stackoverflow.com/questions/3376792/c-sharp-make-a-custom-themed-filebrowsedialog
        /// https://stackoverflow.com/questions/1466523/how-to-make-custom-border-for-datetimepicker-control
        /// </summary>
        /// <param name="m">Windows发送的消息。控件的拥有者不应当直接使用该参数。</param>
        protected override void WndProc(ref Message m)
        {
            // The border is drawn through user32 window DCs, which only Windows has; elsewhere the
            // picker paints as a plain DateTimePicker.
            if (!SignIn.Framework.Win32.Win32Methods.IsWindows)
            {
                base.WndProc(ref m);
                return;
            }
            // Each case that acquires hDC or g disposes or releases it before its break.
            System.IntPtr hDC = System.IntPtr.Zero; //设备上下文句柄
            Graphics g = null;
            switch (m.Msg)
            {
                case WM_ERASEBKGND: //验证控件绘制时，该消息触发前未发送WM_NC_PAINT消息
                    // For WM_ERASEBKGND, WParam carries the device context to paint into. The fill
                    // covers the full Width by Height of the control.
                    g = Graphics.FromHdc(m.WParam);
                    g.FillRectangle(new SolidBrush(this._backColor), new Rectangle(0, 0, this.Width, this.Height)); //自定义绘画
                    g.Dispose();
                    break;
                case WM_NC_PAINT: //验证控件绘制时，未发送
                    //1.获得控件窗口的设备上下文句柄
                    hDC = GetWindowDC(m.HWnd); //整个控件，包含客户区和非客户区
                    // This DC spans the non-client area, so the erase and paint messages sent
                    // below are drawn over the entire control.
                    g = Graphics.FromHdc(hDC);
                    //2.发送WM_ERASEBKGND(0x14)包反射消息到控件窗口，擦除背景然后自定义绘画
                    SendMessage(this.Handle, WM_ERASEBKGND, hDC, 0);
                    //3.发送WM_PRINTCLIENT(0x318)包反射消息到控件窗口的客户区
                    this.SendPrintClientMsg();
                    //4.发送WM_PAINT(0xF)包反射消息到控件窗口客户区，通知绘制
                    SendMessage(this.Handle, WM_PAINT, System.IntPtr.Zero, 0);
                    //从Message中获得对Message.Result的引用，控件窗口把这个值作为消息响应传给Window窗体
                    m.Result = (System.IntPtr)1;
                    // The window DC from GetWindowDC must be returned with ReleaseDC on the same
                    // handle.
                    ReleaseDC(m.HWnd, hDC); //释放对设备上下文的句柄
                    g.Dispose();
                    break;
                case WM_PAINT: //验证控件绘制时，该消息触发前未发送WM_ERASEBKGND和WM_NC_PAINT消息
                    base.WndProc(ref m); //控件窗口的内容被系统绘制到客户区
                    hDC = GetWindowDC(m.HWnd); //整个控件，包含客户区和非客户区
                    g = Graphics.FromHdc(hDC);
                    // The border is drawn last so that nothing the base control paints in this
                    // pass covers it.
                    this.OverrideControlBorder(g);
                    ReleaseDC(m.HWnd, hDC);
                    g.Dispose();
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 发送WM_PRINTCLIENT消息，通知控件窗口的客户区绘制
        /// </summary>
        private void SendPrintClientMsg()
        {
            // CreateGraphics gives a client-area surface. Its HDC must be released with ReleaseHdc
            // before the Graphics is disposed.
            Graphics g = this.CreateGraphics();
            System.IntPtr hDC = g.GetHdc();
            SendMessage(this.Handle, WM_PRINTCLIENT, hDC, 0);
            g.ReleaseHdc(hDC);
            g.Dispose();
        }

        /// <summary>
        /// 自定义的绘制边框
        /// </summary>
        /// <param name="g"></param>
        private void OverrideControlBorder(Graphics g)
        {
            // The pen is centred on the rectangle edges, and the rectangle reaches x = Width and y
            // = Height. Only about half the pen width therefore lands inside the control; with the
            // default size 2, roughly one pixel shows on each side.
            Pen pen = new Pen(this.BorderColor, this.BorderSize);
            g.DrawRectangle(pen, new Rectangle(0, 0, this.Width, this.Height));
        }
    }
}
