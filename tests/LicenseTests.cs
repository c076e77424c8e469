/*
 * Checks that a key which cannot be verified is refused and that starting logging is refused
 * afterwards. The key goes into the license control's only TextBox and Add is clicked. The refusal
 * arrives as a dialog, the list stays empty and the version stays EXPIRED. StartLogging then shows
 * one Trial expired dialog and leaves running false with all seven tabs.
 */
using SmartluxSimpleLc;

namespace _232key_Pro.Tests;

public class LicenseTests
{
    [Fact]
    public Task Every_key_is_refused_and_Start_is_refused() => Ui.Run(async () =>
    {
        Form1 form = await Ui.ShowForm1();
        Ui.Get<TabControl>(form, "TabControl").SelectedTab = Ui.Get<TabPage>(form, "LicenseTab");
        LicenseUserControl control = Ui.Get<LicenseUserControl>(form, "licenseUserControl1");
        Ui.Dialogs.Clear();
        control.Controls.OfType<TextBox>().Single().Text = "232KEYPRO-2-PRO-NONE-ABCD";
        control.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
        // The dialog is awaited with Until rather than checked right after the click.
        await Ui.Until(() => Ui.Dialogs.Count > 0);
        Assert.Contains("could not be verified", Ui.Dialogs[0]);
        Assert.Empty(control.LicenseListBox.Items);
        Assert.EndsWith("EXPIRED", Ui.Get<Label>(form, "VersionLabel").Text);

        Ui.Dialogs.Clear();
        // StartLogging is called through reflection, and its returned Task is awaited.
        await (Task)Ui.Call(form, "StartLogging")!;
        Assert.StartsWith("Trial expired", Assert.Single(Ui.Dialogs));
        Assert.False(Ui.Get<bool>(form, "running"));
        Assert.Equal(7, Ui.Get<TabControl>(form, "TabControl").TabPages.Count);
    });
}
