namespace DrasaVan.Core.Models;

/// <summary>
/// A saved body composition. Recipients are deliberately not part of a template.
/// </summary>
public sealed class MailTemplate
{
   public Guid Id { get; set; }
   public string Name { get; set; }
   public string Subject { get; set; }
   public string Body { get; set; }
   public MailBodyFormat BodyFormat { get; set; }
   public DateTimeOffset UpdatedUtc { get; set; }
   
   public MailTemplate()
   {
      // Each new template gets a fresh Id; text fields start empty instead of null.
      Id = Guid.NewGuid();
      Name = "";
      Subject = "";
      Body = "";
   }
}
