/*
 * Lists the operating levels available for the licensing code, from full use down to blocked.
 */
namespace DrasaVan.Licensing;

public enum OperationMode { Full, GracePeriod, ReadOnly, Blocked }
