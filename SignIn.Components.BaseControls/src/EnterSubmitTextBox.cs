/*
 * A text box that buffers typed characters and raises Submit with each line ended by Enter.
 * OnKeyPress updates a private buffer under a lock on the UI thread. A background worker, started
 * in the constructor, polls that buffer every IntervalMillseconds, cuts off everything up to the
 * last Enter, splits it into non-empty lines and raises Submit. Submit is raised on the worker
 * thread, so handlers that touch controls must marshal back to the UI thread. The buffer follows
 * key presses only, so text that is pasted or assigned to Text never reaches it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Framework.Constants;

namespace SignIn.Components.BaseControls
{
    public class EnterSubmitTextBox : TextBox
    {
        /// <summary>
        /// This buffer is shared by the UI thread and the worker and is only touched while _locker
        /// is held.
        /// </summary>
        private readonly StringBuilder _inputCache = new StringBuilder();
        private readonly object _locker = new object();
        private readonly BackgroundWorker _readWorker = new BackgroundWorker();
        private int _intervalMillseconds = 100;

        public EnterSubmitTextBox()
        {
            _readWorker.DoWork += _readWorker_DoWork;
            _readWorker.RunWorkerAsync();
            Multiline = true;
        }

        public int IntervalMillseconds
        {
            get { return _intervalMillseconds; }
            set
            {
                // Values below 10 ms are raised to 10, so 0 or a negative interval becomes 10.
                _intervalMillseconds = value < 10 ? 10 : value;
            }
        }

        [Browsable(false)]
        public override bool Multiline
        {
            // The getter always reports true, and the setter ignores the value it is given and
            // keeps the base box multiline.
            get { return true; }
            set
            {
                base.Multiline = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            lock (_locker)
            {
                // Backspace drops the last buffered character and does nothing when the buffer is
                // empty. Every other character, Enter included, is appended.
                if (e.KeyChar != '\b')
                {
                    _inputCache.Append(e.KeyChar);
                }
                else if (_inputCache.Length > 0)
                {
                    _inputCache.Length--;
                }
            }

            base.OnKeyPress(e);
        }

        private void _readWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!e.Cancel && !IsDisposed)
            {
                IList<string> strSubmits = null;

                // The worker waits up to one interval for the lock. If the lock is not obtained,
                // this pass is skipped and the worker sleeps.
                if (Monitor.TryEnter(_locker, IntervalMillseconds))
                {
                    try
                    {
                        string strTemp = _inputCache.ToString();

                        // Example: with the buffer "A1⏎⏎B2⏎C", the last Enter is at 6, so "C"
                        // stays buffered and Submit gets ["A1", "B2"]. The empty entry between the
                        // two consecutive Enters is dropped.
                        int indexEnter = strTemp.LastIndexOf(KeyChars.Enter);
                        if (indexEnter > -1)
                        {
                            var index = indexEnter + 1;
                            //仅保留最后一个回车之后的字符
                            _inputCache.Remove(0, index);

                            //分割回车前的字符
                            strSubmits = strTemp.Substring(0, index).Split(new[] {KeyChars.Enter},
                                StringSplitOptions.RemoveEmptyEntries);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                    finally
                    {
                        Monitor.Exit(_locker);
                    }

                    // Submit is raised only after the lock is released, so slow handlers do not
                    // block key presses. After a submit, the worker loops back without sleeping.
                    if (strSubmits != null && strSubmits.Any())
                    {
                        try
                        {
                            OnSubmit(new SubmitEventArgs(strSubmits));
                        }
                        catch (Exception ex)
                        {
                            // An exception thrown by a handler is logged and does not end the
                            // polling loop.
                            Logger.Error(ex);
                        }
                        continue;
                    }
                }

                Thread.Sleep(IntervalMillseconds);
            }
        }

        public event EventHandler<SubmitEventArgs> Submit;

        protected virtual void OnSubmit(SubmitEventArgs args)
        {
            var handle = Submit;
            if (handle != null)
            {
                handle(this, args);
            }
        }


        public class SubmitEventArgs : EventArgs
        {
            public SubmitEventArgs(IList<string> submitCodes)
            {
                // The split lines are wrapped as a read-only view for handlers.
                SubmitCodes = new ReadOnlyCollection<string>(submitCodes);
            }

            public IReadOnlyCollection<string> SubmitCodes { get; private set; }
        }
    }
}
