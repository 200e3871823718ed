/*
 * Exposes the compose screen's display strings as static read-only properties. Each one forwards
 * to the matching member of LocTranslationProvider.Instance.Resources. The class is partial, so
 * other declarations may add more members to the same Strings type.
 */
namespace DrasaVan.Localization;

public static partial class Strings
{
    /// <summary>
    /// Each getter reads the provider again on every access and caches nothing. If the provider's
    /// Resources change, the next read returns the new text, while strings already copied elsewhere
    /// keep the old value.
    /// </summary>
    public static string Compose_From => LocTranslationProvider.Instance.Resources.Compose_From;

    /// <summary>
    /// Every property name here matches its member on Resources. Adding a string means adding both,
    /// or this line will not compile.
    /// </summary>
    public static string Compose_FromRule_LearnNewBody => LocTranslationProvider.Instance.Resources.Compose_FromRule_LearnNewBody;

    public static string Compose_FromRule_LearnTitle => LocTranslationProvider.Instance.Resources.Compose_FromRule_LearnTitle;

    public static string Compose_FromRule_LearnUpdateBody => LocTranslationProvider.Instance.Resources.Compose_FromRule_LearnUpdateBody;

    public static string Compose_FromRule_SuggestBody => LocTranslationProvider.Instance.Resources.Compose_FromRule_SuggestBody;

    public static string Compose_FromRule_SuggestTitle => LocTranslationProvider.Instance.Resources.Compose_FromRule_SuggestTitle;

    public static string Compose_InsertTemplate => LocTranslationProvider.Instance.Resources.Compose_InsertTemplate;

    public static string Compose_Italic => LocTranslationProvider.Instance.Resources.Compose_Italic;

    public static string Compose_Link => LocTranslationProvider.Instance.Resources.Compose_Link;

    public static string Compose_NoFromAccount => LocTranslationProvider.Instance.Resources.Compose_NoFromAccount;

    public static string Compose_PickAttachment => LocTranslationProvider.Instance.Resources.Compose_PickAttachment;

    public static string Compose_Quote => LocTranslationProvider.Instance.Resources.Compose_Quote;

    public static string Compose_RemoveRecipient => LocTranslationProvider.Instance.Resources.Compose_RemoveRecipient;

    public static string Compose_ReplyTo => LocTranslationProvider.Instance.Resources.Compose_ReplyTo;

    public static string Compose_SaveDraft => LocTranslationProvider.Instance.Resources.Compose_SaveDraft;

    public static string Compose_SavingDraft => LocTranslationProvider.Instance.Resources.Compose_SavingDraft;

    public static string Compose_Send => LocTranslationProvider.Instance.Resources.Compose_Send;

    public static string Compose_SendFailed => LocTranslationProvider.Instance.Resources.Compose_SendFailed;

    public static string Compose_Sending => LocTranslationProvider.Instance.Resources.Compose_Sending;

    public static string Compose_Sent => LocTranslationProvider.Instance.Resources.Compose_Sent;

    public static string Compose_SentWithoutCopy => LocTranslationProvider.Instance.Resources.Compose_SentWithoutCopy;

    public static string Compose_ShowPreview => LocTranslationProvider.Instance.Resources.Compose_ShowPreview;

    /// <summary>
    /// The property is evaluated on each read, so a caller that needs a stable value across a
    /// language switch must copy it once.
    /// </summary>
    public static string Compose_Subject => LocTranslationProvider.Instance.Resources.Compose_Subject;
}
