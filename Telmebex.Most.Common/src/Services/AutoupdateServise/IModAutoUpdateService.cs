namespace Telmebex.Most.Common.Services.AutoupdateServise;

public interface IModAutoUpdateService
{
    /// <summary>
    /// Starts the automatic mod updates.
    /// </summary>
    void StartAutoUpdates();
}
