namespace Telmebex.Most.Common.Services.AutoupdateServise;

public interface IModUpdateLogger
{
    void Log(string message);

    /// <summary>
    /// CommonModUpdateLogger marks these with an [Error] tag.
    /// </summary>
    void LogError(string message);
}
