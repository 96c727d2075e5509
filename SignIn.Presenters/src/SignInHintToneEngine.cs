/*
 * Plays success, repeat and failure sign-in sounds through three SoundPlayer instances owned by
 * one shared instance. Init loads the sound sources on a BackgroundWorker and marks the engine
 * ready only after loading finishes, so a play call made before then throws
 * InvalidOperationException. Each play method first checks the global hint-tone setting and its
 * own setting, and touches its player only when both are on. For each of the three sounds, a file
 * in the custom sound directory is used when present; otherwise an embedded resource stream is
 * used.
 */
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource;
using ResourceManager = SignIn.Resource.ResourceManager;
using System;
using System.ComponentModel;
using System.IO;

namespace SignIn.Presenters
{
    /// <summary>
    /// Reached only through DefaultHintToneManager, because the constructor is private.
    /// </summary>
    public class SignInHintToneEngine
    {
        /// <summary>
        /// 提示音引擎
        /// </summary>
        public static readonly SignInHintToneEngine DefaultHintToneManager = new SignInHintToneEngine();

        /// <summary>
        /// Set on the worker thread once loading ends and read by the play methods on the caller's
        /// thread.
        /// </summary>
        private bool _inited;
        private System.Media.SoundPlayer _successSoundPlayer = new System.Media.SoundPlayer();
        private System.Media.SoundPlayer _repeatSoundPlayer = new System.Media.SoundPlayer();
        private System.Media.SoundPlayer _failedSoundPlayer = new System.Media.SoundPlayer();
        private BackgroundWorker _initWorker = new BackgroundWorker();


        private SignInHintToneEngine()
        {
            // Only wires up the worker; no sound is loaded until Init runs.
            _initWorker.DoWork += _initWorker_DoWork;
        }

        private void InitSoundSource()
        {
            // The custom directory is resolved under the application's base directory, not the
            // current working directory.
            var customeSoundFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultConstant.CustomeSoundFileDirectory);
            if (Directory.Exists(customeSoundFileDir))
            {
                var successSoundPath = Path.Combine(customeSoundFileDir, "success.wav");
                // Each of the three file names is checked separately, so a directory holding only
                // success.wav uses that file alongside the embedded failed and repeat streams.
                if (File.Exists(successSoundPath))
                {
                    this._successSoundPlayer.SoundLocation = successSoundPath;
                }
                else
                {
                    this._successSoundPlayer.Stream = ResourceManager.GetStream("success");
                }

                var failedSoundPath = Path.Combine(customeSoundFileDir, "failed.wav");
                if (File.Exists(failedSoundPath))
                {
                    this._failedSoundPlayer.SoundLocation = failedSoundPath;
                }
                else
                {
                    this._failedSoundPlayer.Stream = ResourceManager.GetStream("failed");
                }

                var repeatSoundPath = Path.Combine(customeSoundFileDir, "repeat.wav");
                if (File.Exists(repeatSoundPath))
                {
                    this._repeatSoundPlayer.SoundLocation = repeatSoundPath;
                }
                else
                {
                    this._repeatSoundPlayer.Stream = ResourceManager.GetStream("repeat");
                }
            }
            else
            {
                // Without the custom directory, all three players use embedded resource streams.
                this._successSoundPlayer.Stream = ResourceManager.GetStream("success");
                this._failedSoundPlayer.Stream = ResourceManager.GetStream("failed");
                this._repeatSoundPlayer.Stream = ResourceManager.GetStream("repeat");
            }
        }

        private void _initWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The flag is set only after InitSoundSource returns. If loading throws,
            // BackgroundWorker captures the exception for RunWorkerCompleted, the flag stays
            // false, and a later Init can try again.
            InitSoundSource();
            _inited = true;
        }

        public void Init()
        {
            if (_inited)
                return;
            // The IsBusy check stops repeated Init calls during loading from calling
            // RunWorkerAsync again, which would throw InvalidOperationException.
            if (!_initWorker.IsBusy)
                _initWorker.RunWorkerAsync();
        }

        private void EnsureInited()
        {
            if (!_inited)
            {
                throw new InvalidOperationException(SR.GetResource("声音引擎没有初始化！"));
            }
        }


        public void PlaySignInSuccessHintTone()
        {
            // The settings are checked before EnsureInited, so with tones disabled this call never
            // throws, even before initialization.
            if (ApplicationFramework.CurrentParameter.SystemSetting.EnableSignInHintTone
                && ApplicationFramework.CurrentParameter.SystemSetting.EnableSignInSuccessHintTone)
            {
                this.EnsureInited();
                // SoundPlayer.Play returns without waiting for the sound to finish.
                this._successSoundPlayer.Play();
            }
        }

        public void PlaySignInRepeatWarningTone()
        {
            if (ApplicationFramework.CurrentParameter.SystemSetting.EnableSignInHintTone
                && ApplicationFramework.CurrentParameter.SystemSetting.EnableSignInRepeatWarningTone)
            {
                this.EnsureInited();
                this._repeatSoundPlayer.Play();
            }
        }

        public void PlaySignInFailedWarningTone()
        {
            if (ApplicationFramework.CurrentParameter.SystemSetting.EnableSignInHintTone
                && ApplicationFramework.CurrentParameter.SystemSetting.EnableSignInFaildWarningTone)
            {
                this.EnsureInited();
                this._failedSoundPlayer.Play();
            }
        }
    }

}
