/*
 * Reacts to commands, property changes and notification clicks on the main window by sending each
 * to the matching load, search, open or refresh routine. Folder loads share the `_loadSeq`
 * counter: choosing a folder takes a new number, while a refresh syncs the open folder under the
 * current one. The message filter decides which messages count as visible, and the status line
 * shows the message count.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using ObservableCollections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Channels;
using File = System.IO.File;
using R3;
using IDisposable = System.IDisposable;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;

using DrasaVan.Localization;

namespace DrasaVan.ViewModels;

/// <summary>
///     ViewModel for the main window of the DrasaVan application.
/// </summary>
public partial class MainWindowViewModel : ObservableObject, IDisposable
{
        private async ValueTask OnRefreshAsync(Unit _, CancellationToken ct)
        {
            // Each step has its own try block, so a failed refresh of all folders still lets the
            // open folder sync, and neither error escapes the tick.
            try
            {
                await RefreshAllFoldersAsync();
            }
            catch
            {
            }

            // The open folder is listed again only when its sync finds a change, so a quiet tick
            // changes nothing the user sees.
            try
            {
                // The current `_loadSeq` is passed as is, not incremented, so this sync runs under
                // the number of the load already showing.
                await SyncSelectedFolderAsync(SelectedFolder, _loadSeq);
            }
            catch
            {
            }
        }

        private async ValueTask OnCheckForUpdatesAsync(Unit _, CancellationToken ct)
        {
            await UpdateNotice.CheckAsync(default);
        }

        private void HandleUnreadOnlyChanged(bool value)
        {
            ApplyMessageFilter();
        }

        private async ValueTask HandleSelectedAccountChangedAsync(AccountViewModel account, CancellationToken ct)
        {
            await SelectAccountAsync(account);
        }

        private async ValueTask HandleSelectedFolderChangedAsync(FolderViewModel folder, CancellationToken ct)
        {
            // With no account selected, no folder flags are touched, but the messages still load
            // below.
            if (SelectedAccount is not null)
            {
                foreach (var item in SelectedAccount.Folders)
                {
                    // Only the folder passed in keeps `IsSelected`; if it is null, every flag is
                    // cleared because `ReferenceEquals` matches nothing.
                    item.IsSelected = ReferenceEquals(item, folder);
                }
            }

            // Changing folder leaves any active search, so the new folder's messages are not
            // filtered by an old query.
            if (IsSearchActive || !string.IsNullOrEmpty(SearchQuery))
            {
                _searchQuery = StringDecoder.Decode(new byte[0], new byte[] { 246, 126, 193, 177, 71, 229, 5, 20, 175, 34, 97, 234, 241, 78, 132, 226 });
                // The backing field is written directly, so the change notice is raised by hand
                // here.
                OnPropertyChanged(StringDecoder.Decode(new byte[] { 63, 208, 91, 69, 116, 105, 200, 137, 169, 154, 104 }, new byte[] { 108, 181, 58, 55, 23, 1, 153, 252, 204, 232, 17, 213, 74, 237, 9, 158 }));
                IsSearchActive = false;
            }

            // Each folder choice takes a fresh sequence number, which keeps it distinct from every
            // earlier load.
            await LoadFolderMessagesAsync(folder, Interlocked.Increment(ref _loadSeq));
        }

        private async ValueTask HandleSearchQueryChangedAsync(string query, CancellationToken ct)
        {
            await SearchAsync(query ?? StringDecoder.Decode(new byte[0], new byte[] { 107, 230, 235, 177, 84, 137, 45, 64, 24, 32, 214, 105, 59, 193, 99, 68 }));
        }

        private async ValueTask HandleSelectedMessageChangedAsync(MessageViewModel message, CancellationToken ct)
        {
            await OpenMessageAsync(message);
        }

        private void HandleSelectedMessageChanged(MessageViewModel message)
        {
            UpdateReadingPane();
            UpdateCommandStates();
        }

        private void HandleSelectedFolderChanged(FolderViewModel folder)
        {
            UpdateCommandStates();
        }

        private void OnNotificationActivated(object _, (string, string, string) args)
        {
            // The event handler returns void, so the open is started without awaiting it.
            _ = OpenFromNotificationAsync(args.Item1, args.Item2, args.Item3);
        }

        private bool IsMessageVisible(MessageViewModel message)
        {
            // Everything shows when `UnreadOnly` is off; when it is on, a read message gives
            // `!true || !true`, which is false and hides it.
            return !UnreadOnly || !message.IsRead;
        }

        private string UpdateStatusText()
        {
            // The text is both stored in `StatusText` and returned, so callers can use it
            // directly.
            return StatusText = ZString.Format(Strings.Main_Status_MessageCount, Messages.Count);
        }
}
