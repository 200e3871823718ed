/*
 * Lifecycle states for a unit of work, from idle through completed.
 */
namespace DrasaVan.Core.Threading;

public enum WorkState
{
    Idle,
    Queued,
    Running,
    Completed
}
