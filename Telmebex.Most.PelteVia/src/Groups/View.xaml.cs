using System.Collections.Generic;

namespace Telmebex.Most.PelteVia.Groups
{
    /// <summary>
    /// The groups of the shown client, each with its icon, and the check box tree of the chosen
    /// one.
    /// </summary>
    public partial class View
    {
        private Engine.Model.Client client;

        public View()
        {
            InitializeComponent();
        }

        public Modifications.Handler.Selector Handler { get; set; }

        /// <summary>
        /// Setting the client builds its trees anew.
        /// </summary>
        public Engine.Model.Client Client
        {
            get { return client; }
            set
            {
                client = value;
                Factory.Build(this);
            }
        }

        /// <summary>
        /// Reads the check marks and titles of every tree anew.
        /// </summary>
        public void Update()
        {
            (DataContext as List<Modifications.Item.ViewModel>)?.ForEach(item => item.Update());
        }
    }
}
