using DrasaVan.Core.Models;

namespace DrasaVan.Core.Threading;

/// <summary>
/// 球盤画面に表示する 1 スレッドあたりの表示モデル。
/// </summary>
public sealed record BallBoardCard(
    string ThreadRootId,
    MailMessage LatestMessage,
    string CounterpartAddress,
    int MessageCount,
    ThreadPin? Pin);
