using System.Buffers;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Licensing;
using DrasaVan.Platform;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace DrasaVan.Tests.Imap;

/// <summary>
/// Debian's dovecot on a free 127.0.0.1 port, with a throw-away configuration and maildir folders
/// in a temp dir (every user name signs in with <see cref="Password"/>), plus an in-process SMTP server (SmtpServer package) on
/// 127.0.0.1 that requires AUTH and delivers each message into the recipient's dovecot INBOX by
/// APPEND. Both stop when the tests end. `.ci/run` installs dovecot-imapd. The client works behind its
/// licence gate, so a trial is started by the project's own trial code in a temp licence root, as a
/// trial install leaves it; the tests that change the licence root run in this collection too.
/// </summary>
public sealed class MailServerFixture : IAsyncLifetime
{
    public const string Password = "secret";
    private readonly TempDir _dir = new();
    private readonly CancellationTokenSource _stop = new();
    private Process? _dovecot;
    private int _userCount;

    public int ImapPort { get; } = FreePort();
    public int SmtpPort { get; } = FreePort();

    public async Task InitializeAsync()
    {
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, _dir.File("licence"));
        TrialBootstrap.EnsureStarted();
        var mail = Directory.CreateDirectory(_dir.File("mail")).FullName;
        // dovecot's mail processes run as nobody: the folders must be open to it.
        File.SetUnixFileMode(_dir.Path, (UnixFileMode)0b111_101_101);
        File.SetUnixFileMode(mail, (UnixFileMode)0b111_111_111);
        File.WriteAllText(_dir.File("dovecot.conf"), $$"""
            base_dir = {{_dir.File("run")}}
            state_dir = {{_dir.File("state")}}
            log_path = {{_dir.File("dovecot.log")}}
            protocols = imap
            listen = 127.0.0.1
            ssl = no
            disable_plaintext_auth = no
            auth_mechanisms = plain
            auth_failure_delay = 0
            mail_location = maildir:{{mail}}/%u
            first_valid_uid = 0
            passdb {
              driver = static
              args = password={{Password}}
            }
            userdb {
              driver = static
              args = uid=65534 gid=65534 home={{mail}}/%u
            }
            service imap-login {
              inet_listener imap {
                address = 127.0.0.1
                port = {{ImapPort}}
              }
              inet_listener imaps {
                port = 0
              }
            }
            namespace inbox {
              inbox = yes
              mailbox Sent {
                special_use = \Sent
                auto = create
              }
              mailbox Drafts {
                special_use = \Drafts
                auto = create
              }
              mailbox Trash {
                special_use = \Trash
                auto = create
              }
            }
            """);
        var exe = File.Exists("/usr/sbin/dovecot") ? "/usr/sbin/dovecot" : "dovecot";
        _dovecot = Process.Start(new ProcessStartInfo(exe, ["-F", "-c", _dir.File("dovecot.conf")]))!;
        await WaitForPortAsync(ImapPort);

        var options = new SmtpServerOptionsBuilder().ServerName("localhost")
            .Endpoint(b => b.Endpoint(new IPEndPoint(IPAddress.Loopback, SmtpPort)).AllowUnsecureAuthentication(true).AuthenticationRequired(true))
            .Build();
        var services = new SmtpServer.ComponentModel.ServiceProvider();
        services.Add(new Delivery(this));
        services.Add(new Users());
        _ = new SmtpServer.SmtpServer(options, services).StartAsync(_stop.Token);
        await WaitForPortAsync(SmtpPort);
    }

    public Task DisposeAsync()
    {
        _stop.Cancel();
        try { _dovecot?.Kill(entireProcessTree: true); _dovecot?.WaitForExit(5000); } catch { }
        _dir.Dispose();
        return Task.CompletedTask;
    }

    /// <summary>A new mailbox user (its own maildir), so tests do not see each other's mail.</summary>
    public string CreateUser() => $"user{Interlocked.Increment(ref _userCount)}@drasavan.test";

    /// <summary>An IMAP/SMTP account on these servers, as the client stores it.</summary>
    public MailAccount Account(string address, string password = Password) => new()
    {
        DisplayName = address.Split('@')[0],
        EmailAddress = address,
        ImapSmtp = new ImapSmtpSettings
        {
            ImapHost = "127.0.0.1", ImapPort = ImapPort, ImapUseSsl = false,
            SmtpHost = "127.0.0.1", SmtpPort = SmtpPort, SmtpUseStartTls = false,
            UserName = address, EncryptedPassword = password,
        },
    };

    /// <summary>A MailKit session of the user, to set up and check the server side.</summary>
    public async Task<ImapClient> OpenAsync(string address)
    {
        var client = new ImapClient();
        await client.ConnectAsync("127.0.0.1", ImapPort, MailKit.Security.SecureSocketOptions.None);
        await client.AuthenticateAsync(address, Password);
        return client;
    }

    public async Task<UniqueId?> DeliverAsync(string address, MimeMessage message, MessageFlags flags = MessageFlags.None, string folder = "INBOX")
    {
        using var client = await OpenAsync(address);
        return await client.GetFolder(folder).AppendAsync(message, flags);
    }

    public static MimeMessage Message(string subject, string text = "Hello")
    {
        var message = new MimeMessage { Subject = subject, Body = new TextPart("plain") { Text = text } };
        message.From.Add(new MailboxAddress("Sender", "sender@drasavan.test"));
        message.To.Add(new MailboxAddress("", "someone@drasavan.test"));
        return message;
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private async Task WaitForPortAsync(int port)
    {
        for (var i = 0; i < 100; i++)
        {
            try { using var tcp = new TcpClient(); await tcp.ConnectAsync(IPAddress.Loopback, port); return; }
            catch (SocketException) { await Task.Delay(100); }
        }
        var log = File.Exists(_dir.File("dovecot.log")) ? File.ReadAllText(_dir.File("dovecot.log")) : "";
        throw new InvalidOperationException($"Nothing listens on 127.0.0.1:{port}. {log}");
    }

    private sealed class Users : UserAuthenticator
    {
        public override Task<bool> AuthenticateAsync(ISessionContext context, string user, string password, CancellationToken cancellationToken)
            => Task.FromResult(password == Password);
    }

    private sealed class Delivery(MailServerFixture server) : MessageStore
    {
        public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            var message = await MimeMessage.LoadAsync(new MemoryStream(buffer.ToArray()), cancellationToken);
            foreach (var to in transaction.To)
                await server.DeliverAsync($"{to.User}@{to.Host}", message);
            return SmtpResponse.Ok;
        }
    }
}

[CollectionDefinition(Name)]
public sealed class MailServerCollection : ICollectionFixture<MailServerFixture>
{
    public const string Name = "mail servers";
}
