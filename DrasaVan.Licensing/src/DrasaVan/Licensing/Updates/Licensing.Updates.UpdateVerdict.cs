/*
 * Lists the possible outcomes of checking whether an update applies.
 */
namespace DrasaVan.Licensing.Updates;

public enum UpdateVerdict
{
	UpToDate,
	UpdateAvailable,
	CriticalUpdateAvailable,
	Rejected
}
