/*
 * Lists the trial states, from never started through active and expired to licensed.
 */
namespace DrasaVan.Licensing;

public enum TrialStatus { NotStarted, Active, Expired, Licensed }
