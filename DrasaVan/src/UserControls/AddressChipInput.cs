/*
 * Provides an email-recipient box that shows each address in a bound ObservableCollection as a
 * removable chip, followed by one shared text box for typing more. Changes to the collection,
 * whether from outside or from this control, rebuild every chip. Typed text becomes addresses on
 * Enter, comma, semicolon, Tab or focus loss. It is split on separators and added only when no
 * case-insensitive match already exists. When an address history is set, each text change asks it
 * for suggestions. A popup lists them, and the keyboard or a double-click can accept one.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DrasaVan.Core;
using DrasaVan.Core.Abstractions;
using DrasaVan.Localization;

namespace DrasaVan.UserControls;

public partial class AddressChipInput : UserControl
{
    /// <summary>
    /// Created once in the constructor and re-added after the chips on every rebuild, so typed text
    /// survives rebuilds.
    /// </summary>
    private readonly TextBox _input;
    /// <summary>
    /// Cancelled whenever a newer keystroke starts a new suggestion request, so that stale results
    /// are thrown away.
    /// </summary>
    private CancellationTokenSource? _suggestCts;

    /// <summary>
    /// The change callback moves the CollectionChanged subscription to the new collection and
    /// rebuilds the chips.
    /// </summary>
    public static readonly DependencyProperty AddressesProperty =
            DependencyProperty.Register(StringDecoder.Decode([145, 149, 186, 16, 143, 23, 166, 112, 254], [208, 241, 222, 98, 234, 100, 213, 21, 141, 168, 111, 232, 120, 198, 251, 115]), typeof(ObservableCollection<string>), typeof(AddressChipInput),
                new PropertyMetadata(null, OnAddressesChanged));

    // 注入自定义的地址补全历史库
    public static readonly DependencyProperty AddressHistoryProperty =
            DependencyProperty.Register(StringDecoder.Decode([216, 159, 97, 168, 124, 6, 219, 230, 198, 180, 152, 170, 118, 60], [153, 251, 5, 218, 25, 117, 168, 174, 175, 199, 236, 197, 4, 69, 91, 5]), typeof(IAddressHistory), typeof(AddressChipInput), new PropertyMetadata(null));

    public ObservableCollection<string>? Addresses
    {
        get { return (ObservableCollection<string>?)GetValue(AddressesProperty); }
        set { SetValue(AddressesProperty, value); }
    }

    public IAddressHistory? AddressHistory
    {
        get { return (IAddressHistory?)GetValue(AddressHistoryProperty); }
        set { SetValue(AddressHistoryProperty, value); }
    }

    public AddressChipInput()
    {
        InitializeComponent();
        _input = new TextBox { Style = TryFindResource(StringDecoder.Decode([113, 183, 219, 109, 7, 199, 115, 154, 220, 40, 29, 236, 237, 126], [50, 223, 178, 29, 78, 169, 3, 239, 168, 123, 105, 149, 129, 27, 67, 223])) as Style };
        _input.PreviewKeyDown += Input_PreviewKeyDown;
        _input.LostFocus += Input_LostFocus;
        _input.TextChanged += Input_TextChanged;
        RebuildChips();
    }

    private static void OnAddressesChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
    {
        if (dependencyObject is not AddressChipInput control)
            return;
        // Unsubscribing the old collection stops its later edits from rebuilding this control.
        if (e.OldValue is ObservableCollection<string> oldAddresses)
            oldAddresses.CollectionChanged -= control.Addresses_CollectionChanged;
        if (e.NewValue is ObservableCollection<string> newAddresses)
            newAddresses.CollectionChanged += control.Addresses_CollectionChanged;
        control.RebuildChips();
    }

    private void Addresses_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        RebuildChips();
    }

    /// <summary>
    /// Rebuilds all chips from scratch, which is simple but linear in the address count. With no
    /// collection bound, only the text box is shown.
    /// </summary>
    private void RebuildChips()
    {
        ChipsHost.Items.Clear();
        if (Addresses != null)
        {
            foreach (var address in Addresses)
            {
                ChipsHost.Items.Add(CreateChip(address));
            }
        }

        ChipsHost.Items.Add(_input);
    }

    private UIElement CreateChip(string address)
    {
        Border border = new Border { Style = TryFindResource(StringDecoder.Decode([232, 49, 197, 4, 29, 28, 199, 8, 161, 157, 193, 232, 32, 180, 65], [171, 89, 172, 116, 95, 115, 181, 108, 196, 239, 146, 156, 89, 216, 36, 67])) as Style, Cursor = Cursors.Arrow, ToolTip = address };
        StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
        panel.Children.Add(new TextBlock { Text = address, Style = TryFindResource(StringDecoder.Decode([130, 206, 232, 185, 76, 197, 250, 178, 33, 139, 151, 181, 113], [193, 166, 129, 201, 24, 160, 130, 198, 114, 255, 238, 217, 20, 247, 79, 166])) as Style });
        // Tag carries the address so the click handler knows which entry to remove.
        Button removeButton = new Button { Content = StringDecoder.Decode([71, 71, 110], [165, 219, 251, 161, 110, 132, 211, 144, 61, 203, 66, 201, 8, 108, 185, 236]), Style = TryFindResource(StringDecoder.Decode([1, 80, 204, 141, 201, 22, 127, 249, 139, 168, 246, 97, 128, 73, 15, 43, 17, 76, 220, 145, 254], [66, 56, 165, 253, 155, 115, 18, 150, 253, 205, 180, 20, 244, 61, 96, 69])) as Style, ToolTip = Strings.Compose_RemoveRecipient, Tag = address };
        removeButton.Click += RemoveButton_Click;
        panel.Children.Add(removeButton);
        border.Child = panel;
        return border;
    }

    private void RemoveButton_Click(object sender, RoutedEventArgs e)
    {
        // Remove uses the collection's default, case-sensitive equality, while adds compare
        // without regard to case.
        if (sender is Button { Tag: string address } && Addresses != null)
            Addresses.Remove(address);
    }

    /// <summary>
    /// async void, because this is an event handler. Cancellation ends quietly, and a null history
    /// disables suggestions.
    /// </summary>
    private async void Input_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (AddressHistory is not { } history)
            return;
        string text = _input.Text?.Trim() ?? StringDecoder.Decode([], [2, 246, 79, 236, 180, 196, 23, 27, 48, 127, 64, 77, 158, 40, 22, 161]);
        // The previous request is cancelled before the empty-text check, so clearing the box also
        // drops any pending results.
        _suggestCts?.Cancel();
        _suggestCts = new CancellationTokenSource();
        CancellationToken token = _suggestCts.Token;
        try
        {
            if (text.Length == 0)
            {
                SuggestPopup.IsOpen = false;
                return;
            }

            var suggestions = await history.SuggestAsync(text, 8, token);
            // A newer keystroke may have cancelled this request while it was awaited, so its
            // results are dropped.
            if (token.IsCancellationRequested)
                return;
            var existing = new HashSet<string>(Addresses ?? [], StringComparer.OrdinalIgnoreCase);
            var filtered = suggestions.Where(entry => !existing.Contains(entry.Address)).ToList();
            if (filtered.Count == 0)
            {
                SuggestPopup.IsOpen = false;
                return;
            }

            SuggestList.ItemsSource = filtered;
            SuggestList.SelectedIndex = 0; // 自动选中第一行，方便用户通过键盘直接回车敲入
            SuggestPopup.IsOpen = true;
        }
        catch (OperationCanceledException)
        {
        }
    }

    private void Input_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Popup keys are handled first. Enter or Tab with no selected suggestion falls through to
        // a plain commit below.
        if (SuggestPopup.IsOpen)
        {
            // 如果用户按下【下方向键 DOWN】：将焦点转移到下拉列表中去选择
            if (e.Key == Key.Down)
            {
                SuggestList.Focus();
                if (SuggestList.SelectedIndex < 0 && SuggestList.Items.Count > 0)
                    SuggestList.SelectedIndex = 0; // 确保第一行被选中
                (SuggestList.ItemContainerGenerator.ContainerFromIndex(SuggestList.SelectedIndex) as ListBoxItem)?.Focus();
                e.Handled = true;
                return;
            }

            // 弹窗打开时按 Esc：仅关闭弹窗
            if (e.Key == Key.Escape)
            {
                SuggestPopup.IsOpen = false;
                e.Handled = true;
                return;
            }

            // 弹窗打开时按回车或 Tab：采用当前选中的建议
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                if (SuggestList.SelectedItem is AddressHistoryEntry entry)
                {
                    AcceptAddress(entry.Address);
                    e.Handled = true;
                    return;
                }
            }
        }

        if (e.Key == Key.Enter)
        {
            CommitInput();
            e.Handled = true;
            return;
        }

        // Marking the key handled keeps the separator character out of the text box.
        if (e.Key is Key.OemComma or Key.OemSemicolon)
        {
            CommitInput();
            e.Handled = true;
            return;
        }

        // Backspace in an empty box deletes the last chip, but only when there is one to delete.
        if (e.Key == Key.Back && string.IsNullOrEmpty(_input.Text))
        {
            if (Addresses?.Count > 0)
            {
                Addresses.RemoveAt(Addresses.Count - 1);
                e.Handled = true;
                return;
            }
        }

        // Tab is left unhandled so that focus still moves on after the commit.
        if (e.Key == Key.Tab && !string.IsNullOrWhiteSpace(_input.Text))
            CommitInput();
    }

    private void SuggestList_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter || e.Key == Key.Tab)
        {
            if (SuggestList.SelectedItem is AddressHistoryEntry entry)
            {
                AcceptAddress(entry.Address);
                e.Handled = true;
                return;
            }
        }
        else if (e.Key == Key.Escape)
        {
            SuggestPopup.IsOpen = false;
            _input.Focus(); // 弹回到输入框去
            e.Handled = true;
        }
    }

    private void SuggestList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (SuggestList.SelectedItem is AddressHistoryEntry entry)
            AcceptAddress(entry.Address);
    }

    /// <summary>
    /// Does nothing when no collection is bound. Otherwise it adds without case-sensitive
    /// duplicates, clears the text, closes the popup and returns focus for more typing.
    /// </summary>
    private void AcceptAddress(string address)
    {
        if (Addresses == null) return;
        if (!Addresses.Contains(address, StringComparer.OrdinalIgnoreCase))
            Addresses.Add(address);
        _input.Text = string.Empty;
        SuggestPopup.IsOpen = false;
        _input.Focus();
    }

    private void Input_LostFocus(object sender, RoutedEventArgs e)
    {
        // Pressing Down moves focus into the suggestion list. Skipping the commit while the popup
        // is open keeps the partial text from becoming a chip.
        if (!SuggestPopup.IsOpen)
            CommitInput();
    }

    private void CommitInput()
    {
        if (Addresses == null)
            return;
        foreach (var part in (_input.Text ?? string.Empty).Split([',', ';', ' ', '\t'], StringSplitOptions.RemoveEmptyEntries))
        {
            string address = part.Trim();
            if (address.Length == 0)
                continue;
            if (!Addresses.Contains(address, StringComparer.OrdinalIgnoreCase))
                Addresses.Add(address);
        }

        // The text is cleared even when nothing was added, so invalid or duplicate input is
        // discarded.
        _input.Text = string.Empty;
        SuggestPopup.IsOpen = false;
    }

    private void Container_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        // A click anywhere in the container focuses the shared text box.
        _input.Focus();
    }
}
