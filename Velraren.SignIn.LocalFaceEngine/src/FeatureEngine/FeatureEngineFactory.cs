/*
 * Makes a new ArcSoft-backed feature engine on each call from fixed credentials and the value 5;
 * callers dispose what they receive.
 */
using Velraren.SignIn.LocalFaceEngine.FeatureEngine.ArcSoft;

namespace Velraren.SignIn.LocalFaceEngine.FeatureEngine
{
    static class FeatureEngineFactory
    {
        const string AppId = "YOUR_APP_ID";
        const string SdkKey = "YOUR_SDK_KEY";

        public static IFeatureEngine GetFeatureEngine()
        {
            return new ArcSoftFaceFeatureEngine(AppId, SdkKey, 5);
        }
    }
}
