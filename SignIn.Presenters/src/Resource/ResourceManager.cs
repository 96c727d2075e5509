using System.IO;

namespace SignIn.Resource
{
    /// <summary>
    /// The built-in hint tones (success, failed, repeat), embedded in this assembly as
    /// SignIn.Resource.&lt;name&gt;.wav. The shipped files are silent placeholders; a custom sound
    /// folder overrides them (see SignInHintToneEngine).
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// The embedded sound of that name, or null when there is none.
        /// </summary>
        public static Stream GetStream(string name)
        {
            return typeof(ResourceManager).Assembly.GetManifestResourceStream("SignIn.Resource." + name + ".wav");
        }
    }
}
