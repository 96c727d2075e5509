using System;

namespace SignIn.FaceIdentify.Engines
{
    /// <summary>
    /// Outcome of one queued identification, reported through FaceIdentityCompleted. Callers use the
    /// names Success/OK, Failed and NoFace for Susscess, FaceIdentifyFail and FaceIsNot.
    /// </summary>
    public enum FaceIdentifyResultType
    {
        Susscess,
        FaceIsNot,
        FaceIdentifyFail,
        FaceException,
        Timeout,
        SignInFailed,
        TooManyFaces,
        // names the engines and the external screen use for the members above
        Success = Susscess,
        OK = Susscess,
        Failed = FaceIdentifyFail,
        NoFace = FaceIsNot
    }


    /// <summary>
    /// Engine that takes images through AddNew, raises FaceIdentifying while it works and
    /// FaceIdentityCompleted when it finishes. Start, Stop and Suspend control processing. Images
    /// are passed as base64 strings, not bitmaps.
    /// </summary>
    public interface IFaceIdentifyEngine
    {
        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop this instance.
        /// </summary>
        void Stop();

        /// <summary>
        /// 暂停 seconds 秒!
        /// </summary>
        /// <param name="seconds">Seconds.</param>
        void Suspend(double seconds);

        /// <summary>
        /// 是否已暂停
        /// </summary>
        /// <value><c>true</c> if this instance is suspended; otherwise, <c>false</c>.</value>
        bool IsSuspended { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:SignIn.FaceIdentify.Engines.IFaceIdentifyEngine"/> auto compress image.
        /// </summary>
        /// <value><c>true</c> if auto compress image; otherwise, <c>false</c>.</value>
        bool AutoCompressImage { get; set; }

        /// <summary>
        /// Person group that queued images are identified against. It is read only, so the engine
        /// stays tied to one group for its lifetime.
        /// </summary>
        string GroupId { get; }

        /// <summary>
        /// Gets the acceptable candidate.
        /// </summary>
        /// <value>The acceptable candidate.</value>
        float AcceptableCandidate { get; }

        /// <summary>
        /// Adds the new image.
        /// </summary>
        /// <param name="base64ImageData">Base64 image data.</param>
        void AddNew(string base64ImageData);

        /// <summary>
        /// Occurs when face identifying.
        /// </summary>
        event EventHandler FaceIdentifying;

        /// <summary>
        /// Occurs when face identify completed.
        /// </summary>
        event EventHandler<FaceIdentifyCompletedEventArgs> FaceIdentityCompleted;
    }
}
