/*
 * Holds the realm and client version that Storage.Telmebex.Preferences.Load reads from
 * preferences.xml.
 */
using Talritra.Factory;
using System;

namespace Talritra.Model
{
    public class Preferences
    {
        public string Realm { get; set; }

        public string Version { get; set; }
    }
}
