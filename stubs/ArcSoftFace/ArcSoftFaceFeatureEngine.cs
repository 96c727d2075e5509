// Stand-in for the ArcSoft ArcFace native SDK wrapper (a face-recognition device SDK that cannot be
// had here). Compiled into Velraren.SignIn.LocalFaceEngine. It does simple work instead of
// the SDK: the whole image counts as one face, the feature is a 16x16 grey thumbnail, and two
// features compare by correlation (1 = same picture).
using System;
using System.Collections.Generic;
using System.Drawing;
using Velraren.SignIn.LocalFaceEngine.Models;

namespace Velraren.SignIn.LocalFaceEngine.FeatureEngine.ArcSoft
{
    class ArcSoftFaceFeatureEngine : IFeatureEngine
    {
        private const int Side = 16;

        /// <summary>
        /// This stub ignores appId, sdkKey and maxFaceNumber and starts nothing, whereas the
        /// ArcSoft SDK activates and initialises a native engine from such values.
        /// </summary>
        public ArcSoftFaceFeatureEngine(string appId, string sdkKey, int maxFaceNumber)
        {
        }

        public List<Face> DetectFace(Bitmap bitmap)
        {
            var faces = new List<Face>();
            if (bitmap != null && bitmap.Width > 0 && bitmap.Height > 0)
            {
                // Any non-empty image yields exactly one face covering the whole picture, even one
                // with no face or several, unlike the SDK, which locates faces in the image.
                faces.Add(new Face { FaceId = Guid.NewGuid().ToString("N"), Rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height) });
            }
            return faces;
        }

        public List<FaceFeature> GetFaceFeatures(Bitmap bitmap)
        {
            var features = new List<FaceFeature>();
            foreach (var face in DetectFace(bitmap))
            {
                var feature = new byte[Side * Side];
                using (var thumb = new Bitmap(Side, Side))
                {
                    using (var g = Graphics.FromImage(thumb))
                    {
                        g.DrawImage(bitmap, new Rectangle(0, 0, Side, Side), face.Rectangle, GraphicsUnit.Pixel);
                    }
                    for (int i = 0; i < feature.Length; i++)
                    {
                        var c = thumb.GetPixel(i % Side, i / Side);
                        feature[i] = (byte)((c.R * 30 + c.G * 59 + c.B * 11) / 100);
                    }
                }
                face.FaceFeatureBase64String = Convert.ToBase64String(feature);
                features.Add(new FaceFeature { Face = face, Feature = feature, FeatureSize = feature.Length, FeatureBase64String = face.FaceFeatureBase64String });
            }
            return features;
        }

        public float CompareBase64FaceFeature(string feature1, string feature2)
        {
            if (string.IsNullOrEmpty(feature1) || string.IsNullOrEmpty(feature2))
            {
                return 0f;
            }
            var a = Convert.FromBase64String(feature1);
            var b = Convert.FromBase64String(feature2);
            if (a.Length != b.Length || a.Length == 0)
            {
                return 0f;
            }
            double ma = 0, mb = 0;
            for (int i = 0; i < a.Length; i++) { ma += a[i]; mb += b[i]; }
            ma /= a.Length; mb /= b.Length;
            double ab = 0, aa = 0, bb = 0;
            for (int i = 0; i < a.Length; i++)
            {
                ab += (a[i] - ma) * (b[i] - mb);
                aa += (a[i] - ma) * (a[i] - ma);
                bb += (b[i] - mb) * (b[i] - mb);
            }
            if (aa == 0 || bb == 0)
            {
                // Flat pictures: alike only when they are the same.
                return ma == mb ? 1f : 0f;
            }
            return (float)Math.Max(0, ab / Math.Sqrt(aa * bb));
        }

        public void Dispose()
        {
        }
    }
}
