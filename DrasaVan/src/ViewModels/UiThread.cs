using System.Runtime.CompilerServices;
using System.Windows;

namespace DrasaVan.ViewModels;

/// <summary>
/// Runs view-model work on the WPF dispatcher's thread: inline when already there, when there is
/// no application, or where WPF is absent (the plain .NET runtime the tests run on).
/// </summary>
internal static class UiThread
{
    private static readonly bool HasWpf = Type.GetType("System.Windows.Application, PresentationFramework") is not null;

    public static void Invoke(Action action)
    {
        if (HasWpf)
        {
            InvokeOnDispatcher(action);
        }
        else
        {
            action();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InvokeOnDispatcher(Action action)
    {
        if (Application.Current?.Dispatcher is { } d && !d.CheckAccess())
            d.Invoke(action);
        else
            action();
    }
}
