/*
 * Tests the pure threading and compose helpers on in-memory messages. It covers reply trees and
 * their lane layout, subject normalisation and thread joining, and the ball board that sorts
 * threads by whose reply is due. It also checks reply and forward subjects, quotes and threading
 * headers, reply targets, template drafts and text edits, and participant filters. All messages
 * come from one helper that builds Message-ID and In-Reply-To from short ids and dates from hour
 * offsets, so each test reads as a small reply graph.
 */
using DrasaVan.Core.Addressing;
using DrasaVan.Core.Composing;
using DrasaVan.Core.Models;
using DrasaVan.Core.Threading;

namespace DrasaVan.Tests.Core;

public class ThreadingComposeTests
{
    /// <summary>
    /// Every message date and every board time is an offset from this instant.
    /// </summary>
    private static readonly DateTimeOffset T0 = new(2024, 5, 1, 9, 0, 0, TimeSpan.Zero);

    /// <summary>
    /// Id "b" becomes Message-ID &lt;b@x&gt; and inReplyTo "a" becomes &lt;a@x&gt;, so parents are
    /// named by their short id.
    /// </summary>
    private static MailMessage Msg(string id, int hour, string subject, string from, string? inReplyTo = null, string to = "me@mine.org") => new()
    {
        Id = id,
        MessageId = $"<{id}@x>",
        InReplyTo = inReplyTo is null ? null : $"<{inReplyTo}@x>",
        Subject = subject,
        From = new MailAddress { Address = from },
        To = [new MailAddress { Address = to }],
        Date = T0.AddHours(hour),
    };

    [Fact]
    public void Thread_graph_of_a_reply_tree_places_lanes_parents_and_forks()
    {
        // a ← b ← d, and a ← c: c forks off a beside b's lane.
        var nodes = MailTreeBuilder.FlattenDFS(
            [Msg("d", 4, "Re: Plan", "x@y.z", "b"), Msg("a", 1, "Plan", "x@y.z"), Msg("c", 3, "Re: Plan", "x@y.z", "a"), Msg("b", 2, "Re: Plan", "x@y.z", "a")], null).ToList();
        // The input is shuffled; the tree is walked depth first with siblings in date order, so
        // b's branch with d comes before c.
        Assert.Equal(["a", "b", "d", "c"], nodes.Select(n => n.Message!.Id));

        // Only roots are passed in, and rows come out in date order a, b, c, d rather than in tree
        // order.
        var layout = MailThreadGraph.Build(nodes.Where(n => n.Parent is null));
        Assert.Equal(2, layout.LaneCount);
        // c is the second reply to a, so it opens lane 1 as a fork from a's lane 0, while b and d
        // continue lane 0.
        Assert.Equal(
            [("a", 0, (int?)null, false), ("b", 0, 0, false), ("c", 1, 0, true), ("d", 0, 0, false)],
            layout.Rows.Select(r => (r.Node.Message!.Id, r.Lane, r.ParentLane, r.IsFork)));
        // With reverse display order, the newest message, d, becomes the first row.
        Assert.Equal("d", MailThreadGraph.Build(nodes.Take(1), reverseDisplayOrder: true).Rows[0].Node.Message!.Id);
    }

    [Fact]
    public void Threads_join_by_references_and_by_base_subject()
    {
        // Stacked prefixes are stripped, including a bracketed count and full-width characters,
        // and runs of spaces collapse to one.
        Assert.Equal("Hello world", MailTreeBuilder.NormalizeSubject("Re: RE[2]: Ｆｗｄ： Hello   world"));
        // This message has no In-Reply-To, so it can only join the thread through its "Re:"
        // subject.
        var orphanReply = Msg("r", 2, "Re: Lunch", "x@y.z");
        var viaMissingParent = Msg("q", 3, "Re: Lunch", "x@y.z", "gone");
        // Its parent is absent, but the References chain reaches lunch, so it hangs under lunch
        // through an empty placeholder node.
        viaMissingParent.References = ["<lunch@x>", "<gone@x>"];
        var nodes = MailTreeBuilder.FlattenDFS([Msg("lunch", 1, "Lunch", "x@y.z"), orphanReply, viaMissingParent, Msg("s", 4, "Lunch", "o@y.z")], null).ToList();

        var root = nodes[0];
        Assert.Equal(["lunch", "q", "r"], root.Descendants().Where(n => n.Message is not null).Select(n => n.Message!.Id).Order());
        Assert.Null(root.Descendants().Single(n => n.Message is null).Message); // the container for <gone@x>
        // A message with the same base subject but no reply prefix is not joined to the thread.
        Assert.Null(nodes.Single(n => n.Message?.Id == "s").Parent); // same subject without a prefix stays apart
    }

    [Fact]
    public void Ball_board_sorts_threads_by_whose_turn_it_is()
    {
        // Addresses counted as our own: a thread whose last message comes from one of them is
        // waiting on the other side.
        HashSet<string> ours = ["me@mine.org"];
        MailMessage[] messages =
        [
            Msg("b1", 1, "Budget", "ann@ext.com"), Msg("b2", 5, "Re: Budget", "me@mine.org", "b1", to: "ann@ext.com"),
            Msg("l1", 2, "Lunch", "me@mine.org", to: "bob@ext.com"), Msg("l2", 3, "Re: Lunch", "bob@ext.com", "l1"),
            Msg("p1", 1, "Party", "cat@ext.com"),
            Msg("t1", 1, "Trip", "dan@ext.com"),
            Msg("n1", 1, "News", "news@letters.com"),
            Msg("s1", 1, "Sale", "noreply@shop.com"),
        ];
        // Pins are keyed by base subject: Party has only its first time set, and Trip has only its
        // second, two days after T0.
        var pins = new Dictionary<string, ThreadPin>
        {
            ["Party"] = new("Party", T0, null),
            ["Trip"] = new("Trip", null, T0.AddDays(2)),
        };

        var board = BallBoardSuppressor.ComputeColumnsWithRules(messages, ours, pins, [new ExcludedRule(ExcludedRuleKind.Domain, "LETTERS.com")], T0.AddDays(1));

        var waiting = Assert.Single(board[BallBoardColumn.Waiting]);
        // Budget's last message is ours, so the thread waits on ann with both messages counted;
        // its root id is the base subject.
        Assert.Equal(("Budget", "b2", "ann@ext.com", 2), (waiting.ThreadRootId, waiting.LatestMessage.Id, waiting.CounterpartAddress, waiting.MessageCount));
        // Lunch's last message is from bob, so the next move is ours.
        Assert.Equal(["l2"], board[BallBoardColumn.Action].Select(c => c.LatestMessage.Id));
        // The pinned Party thread and the noreply sale both land in Someday.
        Assert.Equal(["p1", "s1"], board[BallBoardColumn.Someday].Select(c => c.LatestMessage.Id));

        // Once the snooze has run out the thread is back on the board.
        var later = BallBoardSuppressor.ComputeColumns(messages, ours, pins, T0.AddDays(3));
        // Trip's last message is from dan, so once it returns it falls in Action.
        Assert.Contains(later[BallBoardColumn.Action], c => c.ThreadRootId == "Trip");
    }

    [Fact]
    public void Reply_and_forward_take_one_prefix_a_quote_and_the_threading_headers()
    {
        // The exact prefix text is not fixed by the test; it only requires that something is
        // prepended.
        var reply = MailReplyComposeService.EnsureSubjectPrefix("Plan");
        Assert.EndsWith("Plan", reply);
        Assert.NotEqual("Plan", reply);
        var shouted = reply.ToUpperInvariant();
        // An existing prefix is recognised in any case and is not added again.
        Assert.Equal(shouted, MailReplyComposeService.EnsureSubjectPrefix(shouted));
        var forward = MailReplyComposeService.EnsureForwardSubjectPrefix("Plan");
        Assert.NotEqual(reply, forward);
        // Forwarding uses a different prefix, which is likewise applied only once.
        Assert.Equal(forward, MailReplyComposeService.EnsureForwardSubjectPrefix(forward));

        var original = Msg("c", 1, "Plan", "ann@ext.com");
        original.TextBody = "line one\r\nline two";
        // The last reference is the original's own id in different case.
        original.References = ["<a@x>", "<C@X>"];
        // The quote's third line names the sender, and each body line carries the same non-empty
        // quote marker.
        var quoted = MailReplyComposeService.ComposeReplyQuote(original).TrimEnd().Split(Environment.NewLine);
        Assert.Contains("ann@ext.com", quoted[2]);
        var prefix = quoted[^2][..^"line one".Length];
        Assert.NotEmpty(prefix);
        Assert.Equal(prefix + "line two", quoted[^1]);

        var forwarded = MailReplyComposeService.ComposeForwardQuote(original);
        Assert.Contains("ann@ext.com", forwarded);
        // The forwarded body ends with the CRLF lines joined by a bare LF.
        Assert.EndsWith("line one\nline two", forwarded);

        var (inReplyTo, references) = MailReplyComposeService.ComposeReplyThreading(original);
        Assert.Equal("<c@x>", inReplyTo);
        // <C@X> already matches <c@x> when case is ignored, so the id is not appended again.
        Assert.Equal(["<a@x>", "<C@X>"], references);
        original.MessageId = "<new@x>";
        // A Message-ID that is not yet in References is appended at the end.
        Assert.Equal(["<a@x>", "<C@X>", "<new@x>"], MailReplyComposeService.ComposeReplyThreading(original).References);
        original.MessageId = null;
        // Without a Message-ID there is nothing to set as In-Reply-To.
        Assert.Null(MailReplyComposeService.ComposeReplyThreading(original).InReplyTo);
    }

    [Fact]
    public void Reply_targets_honour_reply_to_and_reply_all_drops_own_addresses()
    {
        var message = Msg("m", 1, "Plan", "bob@ext.com");
        message.To = [new MailAddress { Address = "me@mine.org" }, new MailAddress { Address = "carol@ext.com" }];
        message.Cc = [new MailAddress { Address = "dave@ext.com" }, new MailAddress { Address = "ME@mine.org" }, new MailAddress { Address = "Carol@ext.com" }];
        // With no Reply-To, the reply goes to the sender alone.
        Assert.Equal(["bob@ext.com"], MailAddressResolver.GetReplyTargets(message).Select(a => a.Address));

        // A Reply-To holding one parsable mailbox and some free text yields only that mailbox,
        // with its display name.
        message.ReplyTo = "\"The Team\" <team@ext.com>, not an address";
        var target = Assert.Single(MailAddressResolver.GetReplyTargets(message));
        Assert.Equal(("The Team", "team@ext.com"), (target.Name, target.Address));

        // Reply-all puts the Reply-To target before the other To recipients, drops our own address
        // in any case, and drops the Cc copy of carol that differs only in case.
        var (to, cc) = MailAddressResolver.GetReplyAllTargets(message, ["me@mine.org"]);
        Assert.Equal(["team@ext.com", "carol@ext.com"], to.Select(a => a.Address));
        Assert.Equal(["dave@ext.com"], cc.Select(a => a.Address));
    }

    [Fact]
    public void Draft_from_template_text_range_replacement_and_the_templates_markdown_takes()
    {
        // The body mixes a CRLF break with a lone CR.
        var template = new MailTemplate { Subject = "Weekly", Body = "Hi\r\nthere\rall", BodyFormat = MailBodyFormat.Markdown };
        var draft = ComposeDraftTransforms.CreateDraftFromTemplate(template);
        Assert.Equal(("Weekly", MailBodyFormat.Markdown), (draft.Subject, draft.BodyFormat));
        // Every line break becomes Environment.NewLine.
        Assert.Equal(string.Join(Environment.NewLine, "Hi", "there", "all"), draft.TextBody);

        // Replaces five characters from index 6; the expected 11 is 6 plus the length of the
        // five-character insert, with 0 as the last field.
        Assert.Equal(new TextEditResult("hello there!", 11, 0), ComposeDraftTransforms.ReplaceRange("hello world!", 6, 5, "there"));
        // A start beyond the end of "hello" (length 5) lands at the end, so the replacement is
        // appended.
        Assert.Equal("hello!", ComposeDraftTransforms.ReplaceRange("hello", 10, 3, "!").Text);

        // A plain-text draft takes plain-text templates only (the compose tests); Markdown takes both.
        var plain = new MailTemplate { Name = "p", BodyFormat = MailBodyFormat.PlainText };
        Assert.Equal(2, ComposeDraftTransforms.GetCompatibleTemplates([plain, template], MailBodyFormat.Markdown).Count());
    }

    [Fact]
    public void Participant_filter_matches_by_address_host_and_domain()
    {
        // The address is trimmed, compared ignoring case, and must match whole rather than as a
        // prefix.
        var address = MailParticipantFilter.For(MailParticipantMatch.Address, " Ann@Example.com ");
        Assert.True(address.Matches("ann@example.com"));
        Assert.False(address.Matches("ann@example.com.evil.net"));

        // A host match compares the full host ignoring case, so the parent example.com does not
        // match.
        var host = MailParticipantFilter.For(MailParticipantMatch.Host, "x@mail.example.com");
        Assert.True(host.Matches("y@MAIL.example.com"));
        Assert.False(host.Matches("y@example.com"));

        var domain = MailParticipantFilter.For(MailParticipantMatch.Domain, "x@mail.example.co.jp");
        // The domain is cut to example.co.jp, treating co.jp as one suffix; it matches subdomains
        // but not a longer name that only starts with it.
        Assert.Equal("example.co.jp", domain.Value);
        Assert.True(domain.Matches("a@sub.example.co.jp"));
        Assert.False(domain.Matches("a@example.co.jp.evil.com"));
        // Cc addresses count as participants.
        Assert.True(domain.MatchesAnyParticipant(new MailMessage { Cc = [new MailAddress { Address = "z@example.co.jp" }] }));

        // A blank value yields no filter.
        Assert.Null(MailParticipantFilter.For(MailParticipantMatch.Host, "  "));
    }
}
