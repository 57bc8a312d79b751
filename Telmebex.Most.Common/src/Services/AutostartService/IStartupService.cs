namespace Telmebex.Most.Common.Services.AutostartService;

public interface IStartupService
{
    /// <summary>
    /// Whether Windows starts the program at sign-in (the current user's Run key).
    /// </summary>
    bool IsEnabled { get; set; }
}
