namespace Telmebex.Most.Common.Services.AutoupdateServise;

public class ModUpdateDataProviderLogger : CommonModUpdateLogger, IModUpdateDataProviderLogger
{
    /// <summary>
    /// Same output as the base, tagged [ModUpdateDataProvider] instead of [ModAutoUpdate].
    /// </summary>
    public ModUpdateDataProviderLogger() : base("ModUpdateDataProvider")
    {
    }
}
