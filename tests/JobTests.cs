using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MethodGUI.Tests
{
    /// <summary>One test for each job of the module.</summary>
    public class JobTests : ModuleTest
    {
        [Fact]
        public void LoadAndRelease() => Ui.Run(() =>
        {
            Assert.Equal("1", Statuses());
            Release();
            // Release is expected to add one more status write; after that, a host write prints
            // only its own line and the module writes nothing in reply.
            Assert.Equal("1 0", Statuses());
            NewLines();
            Put("METHODSTATUS_ENUM", 3);
            Assert.Equal(new[] { "Online " + G + "METHODSTATUS_ENUM = 3 (Int32)" }, NewLines());
        });

        [Fact]
        public void FollowAMethod() => Ui.Run(() =>
        {
            // With the interval set, status 3 writes 2 at once and the dialog appears only later,
            // so PumpUntil waits up to five seconds before the test expects 3.
            Put("GUITIMERINTERVAL", 50);
            Put("METHODSTATUS_ENUM", 3);
            Assert.Equal("1 2", Statuses());
            PumpUntil(() => Dialog.Visible);
            Assert.Equal("1 2 3", Statuses());
            Put("METHODSTATUS_ENUM", 8);
            Assert.False(Dialog.Visible);
            Assert.Equal("1 2 3 1", Statuses());
        });

        [Fact]
        public void OpenAtOnce() => Ui.Run(() =>
        {
            // Opening through VISIBLEDIALOGELEMENTS alone writes 3 directly, with no 2 before it.
            Put("VISIBLEDIALOGELEMENTS", 0x10);
            Assert.True(Dialog.Visible);
            Assert.Equal("1 3", Statuses());
        });

        [Fact]
        public void ShowTheMethodsState() => Ui.Run(() =>
        {
            Put("__DDC_ADDONS.0.PD_TAG", "PT-101");
            Put("METHODNAME", "Zero trim");
            Put("PROMPTMESSAGE", "Close the valve  ");
            Put("ICON_ENUM", 2);
            Put("METHODSTATUS_ENUM", 3);
            Put("VISIBLEDIALOGELEMENTS", 0x0B);
            Assert.Equal("PT-101", Dialog.Text);
            Assert.Equal("Zero trim", Find<Label>("labelMethod").Text);
            Assert.Equal("Running", Find<Label>("labelStatus").Text);
            Assert.Equal("Close the valve", Find<Label>("labelPromptMessage").Text);
            Assert.NotNull(Find<PictureBox>("pictureBoxIcon").Image);
            Assert.Equal(new[] { true, true, false, true, false }, new[] {
                Find<ListBox>("listBoxChoices").Visible, Find<Label>("labelPromptMessage").Visible,
                Find<PictureBox>("pictureBoxIcon").Visible, Find<TextBox>("textEdit").Visible,
                Find<Button>("buttonMethod").Visible });
            Assert.True(Find<Button>("buttonAbort").Enabled);
            Put("METHODSTATUS_ENUM", 8);
            Assert.Equal("Finished", Find<Label>("labelStatus").Text);
            Assert.False(Find<Button>("buttonAbort").Enabled);
        });

        [Fact]
        public void AnswerWithAChoice() => Ui.Run(() =>
        {
            Put("CHOICES", "Automatic;Manual;Cancel");
            Put("VISIBLEDIALOGELEMENTS", 0x11);
            // Index 1 is the second choice and is expected to be written as CHOICESRESULT 2,
            // before the DIALOGBUTTON1_ENUM write.
            Find<ListBox>("listBoxChoices").SelectedIndex = 1;
            NewLines();
            Click("buttonMethod");
            Assert.Equal(new[] {
                "Online " + G + "CHOICESRESULT = 2 (Int32)",
                "Online " + G + "DIALOGBUTTON1_ENUM = 2 (Int32)" }, NewLines());
        });

        [Fact]
        public void AnswerWithAnEditedValue() => Ui.Run(() =>
        {
            // With access mode 0 the edited value is expected to be written Offline; the other
            // edit tests leave it unset and expect Online.
            Put("METHOD_ACCESSMODE_ENUM", 0);
            Put("__DDC_ADDONS.0.GAIN", (ushort)5);
            Host.SetDescription("__DDC_ADDONS.0.GAIN", "Gain");
            Put("EDITFIELD_VARNAME", "__DDC_ADDONS.0.GAIN");
            Put("VISIBLEDIALOGELEMENTS", 0x18);
            TextBox textEdit = Find<TextBox>("textEdit");
            Assert.Equal("5", textEdit.Text);
            Assert.Equal("Gain", Find<Label>("labelEdit").Text);
            // 70000 is above 65535, the maximum of UInt16, the type the variable was put with, so
            // the button is expected to be disabled; 7 is then written back as UInt16.
            textEdit.Text = "70000";
            Assert.False(Find<Button>("buttonMethod").Enabled);
            textEdit.Text = "7";
            NewLines();
            Click("buttonMethod");
            Assert.Equal(new[] {
                "Offline __DDC_ADDONS.0.GAIN = 7 (UInt16)",
                "Online " + G + "DIALOGBUTTON1_ENUM = 2 (Int32)" }, NewLines());
        });

        [Fact]
        public void AnswerWithAnEnumeratedValue() => Ui.Run(() =>
        {
            Put("__DDC_ADDONS.0.MODE", (ushort)1);
            // The spaces around entries and around '=' are expected to be trimmed; value 1 selects
            // "On", and choosing "Auto" writes its key 2 back in the variable's type.
            Host.SetInitString("__DDC_ADDONS.0.MODE", "0=Off; 1 = On ;2=Auto");
            Put("EDITFIELD_VARNAME", "__DDC_ADDONS.0.MODE");
            Put("VISIBLEDIALOGELEMENTS", 0x18);
            ComboBox comboBoxEdit = Find<ComboBox>("comboBoxEdit");
            Assert.True(comboBoxEdit.Visible);
            Assert.Equal(new object[] { "Off", "On", "Auto" }, comboBoxEdit.Items.Cast<object>());
            Assert.Equal("On", comboBoxEdit.SelectedItem);
            comboBoxEdit.SelectedItem = "Auto";
            NewLines();
            Click("buttonMethod");
            Assert.Equal("Online __DDC_ADDONS.0.MODE = 2 (UInt16)", NewLines()[0]);
        });

        [Fact]
        public void Abort() => Ui.Run(() =>
        {
            Put("VISIBLEDIALOGELEMENTS", 0x10);
            NewLines();
            Click("buttonAbort");
            Assert.Equal(new[] { "Online " + G + "BUTTONBARABORT_ENUM = 2 (Int32)" }, NewLines());
        });

        [Fact]
        public void AnswerWithoutADialog() => Ui.Run(() =>
        {
            // With private dialogs off, status 4 is expected to be answered with
            // DIALOGBUTTON1_ENUM 2 at once; after a 100 ms sleep and a pump the dialog stays
            // hidden and no status past 2 is written.
            Host.PrivateDialog = false;
            Put("GUITIMERINTERVAL", 50);
            NewLines();
            Put("METHODSTATUS_ENUM", 4);
            Assert.Contains("Online " + G + "DIALOGBUTTON1_ENUM = 2 (Int32)", NewLines());
            System.Threading.Thread.Sleep(100);
            Pump();
            Assert.False(Dialog.Visible);
            Assert.Equal("1 2", Statuses());
        });
    }
}
