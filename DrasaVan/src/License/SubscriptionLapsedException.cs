namespace DrasaVan.Licensing;

/// <summary>Thrown when the licence or trial no longer allows the work (not a connection problem).</summary>
public sealed class SubscriptionLapsedException : Exception
{
    public SubscriptionLapsedException(string message) : base(message)
    {
    }
}
