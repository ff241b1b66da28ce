/*
 * Checks the rules the jobs rely on, each test on a fresh module: when the dialog closes on a
 * finished status, which status is written when it opens, and that updates still queued at Release
 * have no effect. It also checks how choices are split, that infinities round-trip in their own
 * type, and how an unknown status is shown.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MethodGUI.Tests
{
    /// <summary>The rules and error paths that the jobs rest on.</summary>
    public class RuleTests : ModuleTest
    {
        [Fact]
        public void SequencesKeepTheDialogThroughFinished() => Ui.Run(() =>
        {
            Put("METHODSTATUS_ENUM", 1);
            Put("VISIBLEDIALOGELEMENTS", 0x10);
            // After status 1 a finished status leaves the dialog open; only after status 2 does 8
            // close it.
            Put("METHODSTATUS_ENUM", 8);
            Assert.True(Dialog.Visible);
            Put("METHODSTATUS_ENUM", 2);
            Put("METHODSTATUS_ENUM", 8);
            Assert.False(Dialog.Visible);
            Assert.Equal("1 3 1", Statuses());
        });

        [Fact]
        public void AnOpenDialogIsNotReportedAsClosedOnRunning() => Ui.Run(() =>
        {
            Put("VISIBLEDIALOGELEMENTS", 0x10);
            Put("METHODSTATUS_ENUM", 3);
            Assert.True(Dialog.Visible);
            Assert.Equal("1 3", Statuses());
        });

        [Fact]
        public void UpdatesQueuedBeforeReleaseAreDropped() => Ui.Run(() =>
        {
            // Written straight to the host without Pump, so the module's reaction is still waiting
            // in the message loop when Release runs.
            Host.Write(SDKTYPELIBLib.enumSDKAccessType.enumSDKAccessType_Online, G + "VISIBLEDIALOGELEMENTS", 0x10);
            Release();
            Assert.False(Dialog.Visible);
            Assert.Equal("1 0", Statuses());
        });

        [Fact]
        public void ChoicesSplitOnSemicolons() => Ui.Run(() =>
        {
            ListBox listBoxChoices = Find<ListBox>("listBoxChoices");
            Put("CHOICES", "A;B;C  ");
            Assert.Equal(new[] { "A", "B", "C" }, listBoxChoices.Items.Cast<string>());
            // Two semicolons are expected to give "A" and ";B", not an empty item.
            Put("CHOICES", "A;;B");
            Assert.Equal(new[] { "A", ";B" }, listBoxChoices.Items.Cast<string>());
        });

        [Theory]
        [InlineData(float.NegativeInfinity, "IEEE: -INFINITE")]
        [InlineData(double.PositiveInfinity, "IEEE: +INFINITE")]
        public void InfinityIsShownAndWrittenBack(object objInfinity, string strText) => Ui.Run(() =>
        {
            Put("__DDC_ADDONS.0.LIMIT", objInfinity);
            Put("EDITFIELD_VARNAME", "__DDC_ADDONS.0.LIMIT");
            Put("VISIBLEDIALOGELEMENTS", 0x18);
            TextBox textEdit = Find<TextBox>("textEdit");
            Assert.Equal(strText, textEdit.Text);
            Assert.True(Find<Button>("buttonMethod").Enabled);
            NewLines();
            Click("buttonMethod");
            // The expected line uses the same default formatting as the host's print, so the value
            // must come back in its own type, Single or Double.
            Assert.Equal(string.Format("Online __DDC_ADDONS.0.LIMIT = {0} ({1})", objInfinity, objInfinity.GetType().Name), NewLines()[0]);
        });

        [Fact]
        public void AnUnknownStatusShowsTheErrorText() => Ui.Run(() =>
        {
            Put("METHODSTATUS_ENUM", 42);
            Assert.Equal("Error: Not recognized status!", Find<Label>("labelStatus").Text);
            Assert.True(Find<Button>("buttonAbort").Enabled);
        });
    }
}
