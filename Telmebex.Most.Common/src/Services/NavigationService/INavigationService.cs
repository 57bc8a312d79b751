using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.NavigationService;

public interface INavigationService
{
    /// <summary>
    /// Sections: "Modifications", "Information", "Settings".
    /// </summary>
    Task NavigateToAsync(string section, object parameter = null);
}
