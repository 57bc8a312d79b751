namespace Telmebex.Most.Common.Services.AutoupdateServise;

/// <summary>
/// The journal of the update steps (StatusManager, VersionChecker, UpdateProcessManager).
/// </summary>
public interface IModUpdateDataProviderLogger : IModUpdateLogger
{
}
