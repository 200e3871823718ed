namespace DrasaVan.Core.Models;

/// <summary>Chooses the Sent Items folder from discovered folder candidates.</summary>
public static class SentFolderPicker
{
   /// <summary>
   /// The Sent Items folder to save the re-append copy into.
   /// </summary>
   /// <remarks>
   /// A folder the server marked <c>\Sent</c> wins. Otherwise the first folder whose
   /// name reads as a Sent folder is taken, or <c>null</c> when there is none.
   /// </remarks>
   public static T Pick<T>(IEnumerable<T> candidates, Func<T, bool> isMarkedSent, Func<T, string> nameOf)
      where T : class
   {
      // Materialises the sequence once because it is scanned up to twice below.
      var list = candidates as IReadOnlyList<T> ?? candidates.ToList();
      // A server \Sent mark takes priority over any name match, even one earlier in the list.
      var marked = list.FirstOrDefault(isMarkedSent);
      if (marked is not null) return marked;

      // First name-based match in candidate order wins; null when nothing reads as Sent.
      return list.FirstOrDefault(f => MailFolderNaming.KindOf(nameOf(f)) == MailFolderKind.Sent);
   }
}
