namespace SignIn.Resource
{
    /// <summary>
    /// The interface texts under the name SignIn.Resource.SR (written <c>Resource.SR</c> by callers in the
    /// SignIn.* namespaces); the texts themselves are SignIn.Framework.Resource.SR's.
    /// </summary>
    public static class SR
    {
        public static string GetResource(string key)
        {
            return SignIn.Framework.Resource.SR.GetResource(key);
        }
    }
}
