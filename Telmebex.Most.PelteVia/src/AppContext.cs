/*
 * Keeps the top-level View behind a weak reference, so code elsewhere can reach it without keeping
 * it alive.
 */
using System;

using Talritra.Application;

namespace Telmebex.Most.PelteVia;

public static class AppContext
{
    private static WeakReference<View> _viewReference;
    
    public static void SetView(View view)
    {
        if (view == null)
        {
            throw new ArgumentNullException(nameof(view));
        }
        _viewReference = new WeakReference<View>(view);
    }

    public static View GetView()
    {
        // The result is null before SetView has run, or once the view has been collected.
        return _viewReference?.TryGetTarget(out View view) == true ? view : null;
    }
}
