/*
 * Asks for confirmation before uninstalling a client's modifications. Show keeps the client and
 * opens a message box whose data context is that client. OK uninstalls through the engine factory,
 * and both OK and Cancel hide the box and drop the stored client. A null client shows nothing, and
 * any exception raised while showing is logged, wrapped in an ApplicationException.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Talritra.Application;


namespace Telmebex.Most.PelteVia.Modifications.Handler
{
    public class Uninstall : Talritra.Application.Handler.MessageBoxHandler
    {
        private Engine.Model.Client client;

        private void OnOk(object sender, ExecutedRoutedEventArgs e)
        {
            Engine.Factory.Model.Modifications.Actual.Uninstall(client);
            Hide();
            Clear();
        }
        private void OnCancel(object sender, ExecutedRoutedEventArgs e)
        {
            Hide();
            Clear();
        }

        public void Show(Engine.Model.Client client)
        {
            try
            {
                if (client != null)
                {
                    this.client = client;
                    var view = new Modifications.Uninstall.View();
                    view.DataContext = client;
                    Show(view, OnOk, OnCancel);
                }
            }
            catch (Exception e)
            {
                Talritra.Logger.Log(new ApplicationException("ModificationsUninstall failed", e));
            }
        }

        private void Clear()
        {
            client = null;
        }
    }
}
