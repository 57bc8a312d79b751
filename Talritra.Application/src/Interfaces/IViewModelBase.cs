/*
 * Declares a read-only title and an untyped object result, which callers must cast.
 */
using Talritra.Control;

namespace Talritra.Application.Interfaces {
    public interface IViewModelBase {
        object Result { get; }

        string Title { get; }
    }

}
