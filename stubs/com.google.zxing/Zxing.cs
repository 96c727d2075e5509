// Stand-in for the old C# port of zxing (com.google.zxing.*) that SignIn.Common and SignIn.Framework
// were written against: only the members they call, each handing on to ZXing.Net 0.16.11.
using System.Collections;
using System.Collections.Generic;

namespace com.google.zxing
{
    public enum BarcodeFormat
    {
        QR_CODE,
        CODE_39
    }

    public sealed class EncodeHintType
    {
        public static readonly EncodeHintType ERROR_CORRECTION = new EncodeHintType(ZXing.EncodeHintType.ERROR_CORRECTION);

        internal readonly ZXing.EncodeHintType Value;

        private EncodeHintType(ZXing.EncodeHintType value)
        {
            Value = value;
        }
    }

    internal static class Hints
    {
        /// <summary>Old-style hint table to ZXing.Net hints; autoPadding false drops the quiet zone.</summary>
        internal static IDictionary<ZXing.EncodeHintType, object> Convert(Hashtable hints, bool autoPadding)
        {
            var result = new Dictionary<ZXing.EncodeHintType, object>();
            if (hints != null)
            {
                foreach (DictionaryEntry entry in hints)
                {
                    var key = entry.Key as EncodeHintType;
                    if (key == null) continue;
                    var level = entry.Value as qrcode.decoder.ErrorCorrectionLevel;
                    result[key.Value] = level != null ? level.Value : entry.Value;
                }
            }
            if (!autoPadding)
            {
                result[ZXing.EncodeHintType.MARGIN] = 0;
            }
            return result;
        }

        internal static ZXing.BarcodeFormat Convert(BarcodeFormat format)
        {
            return format == BarcodeFormat.CODE_39 ? ZXing.BarcodeFormat.CODE_39 : ZXing.BarcodeFormat.QR_CODE;
        }
    }
}

namespace com.google.zxing.common
{
    /// <summary>Module matrix; get_Renamed gives 0 for a black module and -1 for a white one.</summary>
    public sealed class ByteMatrix
    {
        private readonly ZXing.Common.BitMatrix _matrix;

        internal ByteMatrix(ZXing.Common.BitMatrix matrix)
        {
            _matrix = matrix;
        }

        public int Width { get { return _matrix.Width; } }

        public int Height { get { return _matrix.Height; } }

        public sbyte get_Renamed(int x, int y)
        {
            return _matrix[x, y] ? (sbyte)0 : (sbyte)-1;
        }
    }
}

namespace com.google.zxing.qrcode.decoder
{
    public sealed class ErrorCorrectionLevel
    {
        public static readonly ErrorCorrectionLevel L = new ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel.L);
        public static readonly ErrorCorrectionLevel M = new ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel.M);
        public static readonly ErrorCorrectionLevel Q = new ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel.Q);
        public static readonly ErrorCorrectionLevel H = new ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel.H);

        internal readonly ZXing.QrCode.Internal.ErrorCorrectionLevel Value;

        private ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel value)
        {
            Value = value;
        }
    }
}

namespace com.google.zxing.qrcode
{
    using com.google.zxing.common;

    public sealed class QRCodeWriter
    {
        public ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints)
        {
            return encode(contents, format, width, height, hints, true);
        }

        /// <summary>autoPadding true keeps the standard quiet zone around the code; false draws none.</summary>
        public ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints, bool autoPadding)
        {
            var writer = new ZXing.QrCode.QRCodeWriter();
            return new ByteMatrix(writer.encode(contents, Hints.Convert(format), width, height, Hints.Convert(hints, autoPadding)));
        }
    }
}

namespace com.google.zxing.oned
{
    using com.google.zxing.common;

    /// <summary>Base of the one-dimensional writers.</summary>
    public abstract class UPCEANWriter
    {
        public abstract ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints);
    }

    public sealed class Code39Writer : UPCEANWriter
    {
        public override ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints)
        {
            var writer = new ZXing.OneD.Code39Writer();
            return new ByteMatrix(writer.encode(contents, Hints.Convert(format), width, height, Hints.Convert(hints, true)));
        }
    }
}
