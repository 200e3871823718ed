namespace DrasaVan.Views;

/// <summary>What the user chose to do with an attachment.</summary>
public enum AttachmentAction
{
    Save,
    Open,
    Cancel,
}
