using DrasaVan.Core.Models;

namespace DrasaVan.Services;

/// <summary>The saved mail templates.</summary>
public interface ITemplateStore
{
    Task<IEnumerable<MailTemplate>> GetAllAsync();
    /// <summary>
    /// In TemplateStore this replaces the whole stored set; templates left out are gone.
    /// </summary>
    Task SaveAllAsync(IEnumerable<MailTemplate> templates);
}
