namespace DrasaVan.Core.Models;

/// <summary>
/// Whether the re-append into Sent Items succeeded.
/// </summary>
public sealed record MailSendResult
{
   /// <summary>
   /// Shared instance for a send whose Sent copy was saved, with no error.
   /// </summary>
   public static MailSendResult Ok { get; } = new(true);
   
   public MailSendResult(bool SentCopySaved, string SentCopyError = null)
   {
      this.SentCopySaved = SentCopySaved;
      this.SentCopyError = SentCopyError;
   }
   
   public bool SentCopySaved { get; init; }
   public string SentCopyError { get; init; }

   /// <summary>The send succeeded; only the Sent Items copy failed.</summary>
   public static MailSendResult CopyFailed(string error) => new(false, error);

   /// <summary>
   /// Supports var (saved, error) = result; error stays null when the copy was saved.
   /// </summary>
   public void Deconstruct(out bool SentCopySaved, out string SentCopyError)
   {
      SentCopySaved = this.SentCopySaved;
      SentCopyError = this.SentCopyError;
   }
}
