using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.AutoupdateServise;

public interface IModUpdateDataProvider
{
    /// <summary>
    /// One automatic run: compares the local and remote versions, installs the updates found and
    /// tells the user. Called off the UI thread; work on the views goes through the dispatcher.
    /// </summary>
    Task CheckForUpdatesAsync(CancellationToken cancellationToken);
}
