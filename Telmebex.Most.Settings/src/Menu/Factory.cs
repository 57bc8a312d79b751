/*
 * Assembles the settings menu. Model builds three items whose names are resource keys for
 * settings, updates and information. Handler wires in an ItemProcessor. Build fills each of a
 * view's Model, Handler and Holder only when that property is null, so values set beforehand are
 * kept.
 */
using System.Windows;
using System.Windows.Controls;
using Talritra.Control;
using Telmebex.Most.Settings.Menu.Command;
using Telmebex.Most.Settings.Menu.Handler;
using Telmebex.Most.Settings.Menu.Item;

namespace Telmebex.Most.Settings.Menu
{
    public static class Factory
    {
        public static Model Model()
            => new Model
            {
                new Item.Model { Name = "Settings.Menu.Item.Settings" },
                new Item.Model { Name = "Settings.Menu.Item.Updates" },
                new Item.Model { Name = "Settings.Menu.Item.Information" }
            };

        public static ViewModel ViewModel(Model model = null)
        {
            // A null model gives null rather than an empty view model.
            if (model is null) return null;
            return new ViewModel { Model = model  };
        }

        public static Handlers Handler() => new Handlers
        {
            ItemProcessor = new ItemProcessor()
        };

        /// <summary>
        /// A null view is returned as null, and nothing is built.
        /// </summary>
        public static View Build(View view, IView holder)
        {
            if (view is not null)
            {
                if (view.Model is null)
                {
                    view.Model = Model();
                }

                if (view.Handler is null)
                {
                    view.Handler = Handler();
                }

                if (view.Holder is null)
                {
                    view.Holder = holder;
                }
            }

            return view;
        }
    }
}
