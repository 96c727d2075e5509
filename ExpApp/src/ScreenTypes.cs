namespace ExpApp
{
    /// <summary>
    /// The two screens a style is kept for.
    /// </summary>
    public enum ScreenTypes
    {
        WelcomeScreen,
        SignInResultScreen
    }
}
