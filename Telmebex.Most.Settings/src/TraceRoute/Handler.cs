using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Documents;
using States = Telmebex.Most.Background.TraceRoute.Model.States;

namespace Telmebex.Most.Settings.TraceRoute
{
    /// <summary>
    /// Traces the route to the content server each time the view's model enters Scan. The awaits
    /// come back on the UI thread that set Scan, so the document is filled there.
    /// </summary>
    public class Handler : IDisposable
    {
        private const int MaxHops = 30;
        private const int Timeout = 1000;

        private View view;

        public View View
        {
            get => view;
            set
            {
                if (view != null) view.Model.StateChanged -= OnStateChanged;
                view = value;
                if (view != null) view.Model.StateChanged += OnStateChanged;
            }
        }

        public void Dispose() => View = null;

        private async void OnStateChanged(object sender, States e)
        {
            if (e != States.Scan) return;

            var model = view.Model;
            var document = view.ViewModel.TraceRoute;
            model.State = States.Process;
            document.Blocks.Clear();
            try
            {
                await Trace(document);
            }
            catch (Exception ex)
            {
                Talritra.Logger.Log("[TraceRoute][Trace]", ex);
                Add(document, ex.Message);
            }
            model.State = States.Done;
        }

        /// <summary>
        /// Pings with a growing TTL until the host answers or MaxHops is reached; a hop that
        /// does not answer within Timeout is shown as "*".
        /// </summary>
        private static async Task Trace(FlowDocument document)
        {
            await Task.Run(() =>
            {
                using (WebClient client = new WebClient())
                {
                    Web.Host.Load(client);
                }
            });
            var host = new Uri(Web.Host.Cache.Url).Host;
            Add(document, $"Трассировка маршрута к {host}");

            using (var ping = new Ping())
            {
                for (int ttl = 1; ttl <= MaxHops; ttl++)
                {
                    var reply = await ping.SendPingAsync(host, Timeout, new byte[32], new PingOptions(ttl, true));
                    Add(document, $"{ttl}\t{(reply.Status == IPStatus.TimedOut ? "*" : reply.Address)}");
                    if (reply.Status == IPStatus.Success) break;
                }
            }
        }

        private static void Add(FlowDocument document, string text) => document.Blocks.Add(new Paragraph(new Run(text)));
    }
}
