using System;
using System.Collections.Generic;
using System.Drawing;
using Velraren.SignIn.LocalFaceEngine.Models;

namespace Velraren.SignIn.LocalFaceEngine.FeatureEngine
{
    /// <summary>
    /// Face detection, feature extraction and feature comparison of one SDK engine instance.
    /// </summary>
    interface IFeatureEngine : IDisposable
    {
        List<Face> DetectFace(Bitmap bitmap);

        List<FaceFeature> GetFaceFeatures(Bitmap bitmap);

        /// <summary>
        /// Similarity of two base64 features, from 0 (different) to 1 (same face).
        /// </summary>
        float CompareBase64FaceFeature(string feature1, string feature2);
    }
}
