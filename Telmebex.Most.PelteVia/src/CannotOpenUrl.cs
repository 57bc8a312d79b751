/*
 * Exception for a path that cannot be opened, its message formatted from a resource key and the
 * path.
 */
using System;

namespace Telmebex.Most.PelteVia {
    public class CannotOpenUrl : Exception {
        public CannotOpenUrl(string path, Exception innerException = null)
            : base(Talritra.Exception.Format("Most.Modifications.Url.Error.CannotOpen.Format", (object)path), innerException) {
        }
    }
}
