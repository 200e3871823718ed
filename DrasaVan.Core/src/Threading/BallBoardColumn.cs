namespace DrasaVan.Core.Threading;

/// <summary>The ball board's columns: ours to answer, theirs to answer, and set aside.</summary>
public enum BallBoardColumn
{
    Action,
    Waiting,
    Someday,
}

/// <summary>What <see cref="NoReplyClassifier"/> decides for a node; None keeps it off the board.</summary>
public enum DetectorResult
{
    None,
    Action,
    Waiting,
    Someday,
}
