/*
 * Snapshot of main window, client list and media player state, consumed and produced by View.
 */
using System.Collections.Generic;

using Telmebex.Model.Raw;


namespace Telmebex.Most.PelteVia {
    public class Model {
        public Talritra.Application.Model.Window MainWindow;
        public List<Telmebex.Model.Raw.Client> Clients;
        public MediaPlayer MediaPlayer;
    }
}
