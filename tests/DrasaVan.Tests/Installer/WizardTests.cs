/*
 * Drives the installer's page view models through the real service container. The navigation
 * service changes the shell's CurrentPage, and the pages share one InstallationContext, so a
 * choice made on a page shows up in it. LocalizationProvider.Instance is one shared object, so
 * each test sets English before its checks.
 */
using DrasaVan.Tests.Imap;
using DrasaVan.Installer.Composition;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;
using DrasaVan.Installer.ViewModels;
using DrasaVan.Installer.ViewModels.Pages;
using Microsoft.Extensions.DependencyInjection;

namespace DrasaVan.Tests.Installer;

[Collection(MailServerCollection.Name)]
public class WizardTests
{
    [Fact]
    public void From_the_language_page_to_the_licence_page_where_a_key_is_refused_and_the_trial_chosen()
    {
        using var env = new InstallerTestEnvironment();
        using var services = new ServiceCollection().AddInstallerServices().BuildServiceProvider();
        var shell = services.GetRequiredService<InstallerShellViewModel>();
        var navigation = services.GetRequiredService<INavigationService>();
        var context = services.GetRequiredService<InstallationContext>();
        LocalizationProvider.Instance.SetLanguage("en");

        navigation.NavigateTo<LanguagePageViewModel>();
        var language = Assert.IsType<LanguagePageViewModel>(shell.CurrentPage);
        // The title is read in English first. Choosing Japanese must change it at once and also
        // set the context's language.
        string english = language.Title;
        language.SelectedLanguage = SupportedLanguages.Resolve("ja");
        Assert.NotEqual(english, language.Title);
        Assert.Equal("ja", context.Language);

        language.NextCommand.Execute(null);
        Assert.IsType<WelcomePageViewModel>(shell.CurrentPage).NextCommand.Execute(null);
        var licence = Assert.IsType<LicenseKeyPageViewModel>(shell.CurrentPage);
        Assert.Null(licence.TrialNotice);

        licence.LicenseToken = "some-key";
        licence.UseLicenseCommand.Execute(null);
        Assert.Same(licence, shell.CurrentPage);
        // Comparing with both the lookup and the key itself shows the message is the resolved
        // text, not the raw resource key.
        Assert.Equal(Loc.S("License_Error_Signature"), licence.ValidationMessage);
        Assert.NotEqual("License_Error_Signature", licence.ValidationMessage);
        // A refused key is never stored in the context.
        Assert.Null(context.RawLicenseToken);

        licence.StartTrialCommand.Execute(null);
        Assert.IsType<InstallPathPageViewModel>(shell.CurrentPage);
        Assert.True(context.IsTrial);

        navigation.GoBack();
        Assert.IsType<LicenseKeyPageViewModel>(shell.CurrentPage);
        // This resets the language to English, because the Japanese chosen on the page stays set
        // on the shared provider.
        LocalizationProvider.Instance.SetLanguage("en");
    }

    [Fact]
    public void A_started_trial_is_shown_on_the_licence_page()
    {
        using var env = new InstallerTestEnvironment();
        using var services = new ServiceCollection().AddInstallerServices().BuildServiceProvider();
        LocalizationProvider.Instance.SetLanguage("en");

        // The trial is started before the page model is resolved, so the page sees it. A trial
        // that has just started yields 14 as the notice's argument.
        services.GetRequiredService<ITrialService>().StartOrResume();
        var licence = services.GetRequiredService<LicenseKeyPageViewModel>();
        Assert.Equal(Loc.F("License_TrialRunning", 14), licence.TrialNotice);
    }
}
