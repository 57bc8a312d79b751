namespace Telmebex.Most.PelteVia.Groups.SocialMedia
{
    /// <summary>
    /// Represents types of social media channels
    /// </summary>
    public enum SocialMediaType
    {
        /// <summary>
        /// Forum channel
        /// </summary>
        Forum,

        /// <summary>
        /// Telegram channel
        /// </summary>
        Telegram
    }
}
