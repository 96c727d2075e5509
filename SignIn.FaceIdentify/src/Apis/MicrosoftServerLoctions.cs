/*
 * Base URLs of the Face API v1.0 REST endpoint for each Azure region, so a caller picks the server
 * its subscription key belongs to and appends operation paths.
 */
namespace SignIn.FaceIdentify.Apis
{
    public static class MicrosoftServerLoctions
    {
        public const string WestUS = "https://westus.api.cognitive.microsoft.com/face/v1.0";
        public const string WestUS2 = "https://westus2.api.cognitive.microsoft.com/face/v1.0";
        public const string EastUS = "https://eastus.api.cognitive.microsoft.com/face/v1.0";
        public const string EastUS2 = "https://eastus2.api.cognitive.microsoft.com/face/v1.0";
        public const string WestCentralUS = "https://westcentralus.api.cognitive.microsoft.com/face/v1.0";
        public const string SouthCentralUS = "https://southcentralus.api.cognitive.microsoft.com/face/v1.0";
        public const string WestEurope = "https://westeurope.api.cognitive.microsoft.com/face/v1.0";
        public const string NorthEurope = "https://northeurope.api.cognitive.microsoft.com/face/v1.0";
        public const string SoutheastAsia = "https://southeastasia.api.cognitive.microsoft.com/face/v1.0";
        public const string EastAsia = "https://eastasia.api.cognitive.microsoft.com/face/v1.0";
        public const string AustraliaEast = "https://australiaeast.api.cognitive.microsoft.com/face/v1.0";
        public const string BrazilSouth = "https://brazilsouth.api.cognitive.microsoft.com/face/v1.0";

        /// <summary>
        /// Unlike the regional entries, this host sits on the Azure China domain rather than a
        /// region-prefixed host.
        /// </summary>
        public const string TrialChinaEast = "https://api.cognitive.azure.cn/face/v1.0";

        /// <summary>
        /// As a const, this value is copied into each calling assembly at compile time, so changing
        /// it needs those callers rebuilt.
        /// </summary>
        public const string Default = EastAsia;
    }

}
