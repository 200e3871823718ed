using System.IO;
using DrasaVan.Core.Models;

namespace DrasaVan.Services;

/// <summary>The mail templates in one JSON file, sorted by name; a missing file means none.</summary>
public sealed class TemplateStore : ITemplateStore
{
    private readonly string _path;

    public TemplateStore(string? path = null)
    {
        _path = path ?? Path.Combine(Paths.Root, "templates.json");
    }

    public Task<IEnumerable<MailTemplate>> GetAllAsync()
    {
        IEnumerable<MailTemplate> templates = (JsonFile.Read<List<MailTemplate>>(_path) ?? [])
            .OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
        return Task.FromResult(templates);
    }

    /// <summary>Replaces the stored templates with <paramref name="templates"/>.</summary>
    public Task SaveAllAsync(IEnumerable<MailTemplate> templates)
    {
        JsonFile.Write(_path, templates.ToList());
        return Task.CompletedTask;
    }
}
