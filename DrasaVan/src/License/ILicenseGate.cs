using DrasaVan.Licensing;

namespace DrasaVan.License;

/// <summary>The licence and trial state as the program sees it; a missing count is null.</summary>
public sealed record TrialState(OperationMode Mode, TrialStatus Status, int? DaysRemaining, int? GraceDaysRemaining);

/// <summary>What the licence or trial allows now.</summary>
public interface ILicenseGate
{
    TrialState TrialState { get; }
}
