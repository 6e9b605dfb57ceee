namespace VelvoRio.Fonts
{
    /// <summary>
    /// Glyphs of the FontAwesome5Regular font used in code.
    /// </summary>
    public static class FontAwesome5Regular
    {
        public const string Eye = "\uf06e";
        public const string EyeSlash = "\uf070";
    }
}
