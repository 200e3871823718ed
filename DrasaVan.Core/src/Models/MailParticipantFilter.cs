using DrasaVan.Core.Addressing;

namespace DrasaVan.Core.Models;

/// <summary>
/// Matches mail participants by full address, host or domain.
/// </summary>
public sealed record MailParticipantFilter
{
   /// <summary>
   /// Builds a filter comparing the given part of <paramref name="address"/>,
   /// or <c>null</c> when no comparison form can be taken from it.
   /// </summary>
   public static MailParticipantFilter For(MailParticipantMatch match, string address)
   {
      // Address form is only trimmed; Host and Domain forms come from AddressSpoof and may be null
      // or empty for input they cannot parse.
      var form = match switch
      {
         MailParticipantMatch.Address => string.IsNullOrWhiteSpace(address) ? null : address.Trim(),
         MailParticipantMatch.Host => AddressSpoof.Host(address),
         MailParticipantMatch.Domain => AddressSpoof.Domain(address),
         _ => null,
      };
      // Returns null rather than a filter with an empty value, so callers must check before use.
      return string.IsNullOrEmpty(form) ? null : new MailParticipantFilter(match, form);
   }

   /// <summary>Which part of an address is compared.</summary>
   public MailParticipantMatch Match { get; init; }

   /// <summary>The comparison form stored on the filter.</summary>
   public string Value { get; init; }
   
   public MailParticipantFilter(MailParticipantMatch Match, string Value)
   {
      this.Match = Match;
      this.Value = Value;
   }
   
   /// <summary>
   /// Whether <paramref name="address"/> matches this filter.
   /// </summary>
   public bool Matches(string address) => Match switch
   {
      MailParticipantMatch.Address => AddressSpoof.Address(address, Value), 
      MailParticipantMatch.Host => AddressSpoof.HostEquals(address, Value),
      MailParticipantMatch.Domain => AddressSpoof.Belongs(address, Value), 
      
      _ => false,
   };

   /// <summary>
   /// Whether the sender or any To or Cc recipient of <paramref name="message"/> matches.
   /// </summary>
   public bool MatchesAnyParticipant(MailMessage message)
   {
      // Sender is checked first; any single match ends the scan, and Bcc is never examined.
      if (Matches(message.From.Address)) return true;
      foreach (var participant in message.To)
         if (Matches(participant.Address)) return true;
      foreach (var participant in message.Cc)
         if (Matches(participant.Address)) return true;

      return false;
   }

   /// <summary>
   /// The coarse substring a stored-message query is narrowed by before <see cref="Matches"/> decides.
   /// </summary>
   public string CoarseNeedle() => Match switch
   {
      MailParticipantMatch.Address => Value, 
      MailParticipantMatch.Host => "@" + Value, 

      _ => Value,
   };

   /// <summary>
   /// Lets callers write var (match, value) = filter.
   /// </summary>
   public void Deconstruct(out MailParticipantMatch Match, out string Value)
   {
      Match = this.Match;
      Value = this.Value;
   }
}
