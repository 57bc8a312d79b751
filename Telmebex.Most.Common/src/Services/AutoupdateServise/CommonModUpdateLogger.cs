namespace Telmebex.Most.Common.Services.AutoupdateServise;

public class CommonModUpdateLogger : IModUpdateLogger
{
    private readonly string _area;

    public CommonModUpdateLogger() : this("ModAutoUpdate")
    {
    }

    /// <summary>
    /// Protected so subclasses choose their own area tag; errors read like
    /// [ModAutoUpdate][Error]text.
    /// </summary>
    protected CommonModUpdateLogger(string area)
    {
        _area = area;
    }

    public void Log(string message)
    {
        Talritra.Logger.Log($"[{_area}]{message}");
    }

    public void LogError(string message)
    {
        Talritra.Logger.Log($"[{_area}][Error]{message}");
    }
}
