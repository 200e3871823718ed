/*
 * Names the stages of an update run in the order the run goes through them.
 */
namespace DrasaVan.Licensing.Updates;

public enum UpdateStep
{
	WaitForExit,
	License,
	Extract,
	Swap,
	Relaunch,
	Done
}
