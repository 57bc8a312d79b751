/*
 * Builds the settings page: Factory gives each new View a ViewModel over the settings and startup
 * services as its DataContext, and Context holds one shared View.
 */
using System.Windows.Controls;

using Telmebex.Most.Common.Services.AutostartService;
using Telmebex.Most.Engine.Services;

namespace Telmebex.Most.Settings.Settings
{
    public static class Context
    {
        /// <summary>
        /// Factory does not set this, so it stays null until assigned, and the settings menu
        /// command shows whatever it holds.
        /// </summary>
        public static View View
        {
            get;
            set;
        }
    }

    public static class Factory
    {
        /// <summary>
        /// The page keeps nothing of the clients.
        /// </summary>
        public static View View(Engine.Model.Clients clients, ISettingsService settingsService, IStartupService startupService)
        {
            return new View
            {
                DataContext = new ViewModel(settingsService, startupService)
            };
        }
    }

    public partial class View : UserControl
    {
        public View()
        {
            InitializeComponent();
        }
    }
}
