/*
 * Drives ConIDHFForm, FormBootloader and the saveandrestoreTreeNode helper the way their event
 * handlers would, reaching private controls and handlers by name through reflection. Field and
 * Call look up non-public instance members, so a renamed control or handler makes the lookup
 * return null and the test fails with a NullReferenceException rather than an assertion message.
 * Tests that need a module on the line open a BusLine and put its Act into the form's private
 * "act" field before calling handlers. The bootloader test installs a
 * WindowsFormsSynchronizationContext, pumps messages until the run ends and restores the previous
 * context in a finally block.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fennobex.RFID;
using Xunit;
using static Fennobex.RFID.ConIDHF;

namespace ConID1356.Tests
{
    /// <summary>The program's forms and helpers, driven as their handlers are.</summary>
    public class FormTests
    {
        /// <summary>
        /// Only instance members declared non-public match these flags, and for private members
        /// only those declared on the runtime type itself are found, not private members of a base
        /// class.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Reads a private field of owner's runtime type and casts it; a wrong name gives a null
        /// FieldInfo and a NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>
        /// Invokes a private instance method; the arguments must match the parameter list, and an
        /// exception thrown inside the handler arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static void Call(object owner, string name, params object[] arguments)
        {
            owner.GetType().GetMethod(name, Private).Invoke(owner, arguments);
        }

        /// <summary>
        /// The box gets a value before the tag view is built, then the view is switched to hex, and
        /// after both steps it must still accept and hold uint.MaxValue, 4294967295, so its Maximum
        /// must not have been lowered below the full 32-bit range.
        /// </summary>
        [Fact]
        public void PasswordBoxTakesA32BitPassword()
        {
            using (ConIDHFForm form = new ConIDHFForm())
            {
                NumericUpDown password = Field<NumericUpDown>(form, "numericUpDownPW");
                password.Value = 0x12345678;
                RWM module = new RWM(1, RWM.Type.RWM_USB_M18_50, "1.0.0");
                // The tag only gives ActivateTagView something to show: a RAM tag with 32-bit
                // blocks and the B28 block count.
                module.addTag(new TAG { UID = 0xE004020012345678, TAGtype = TAG.Type.RAM, NbBit = TAG.NbBitsPerBloc.b32, NbBlock = TAG.BlocNumber.B28 });
                Call(form, "ActivateTagView", module);
                Field<RadioButton>(form, "radioButtonTagConHex").Checked = true;
                password.Value = uint.MaxValue;
                Assert.Equal(uint.MaxValue, password.Value);
            }
        }

        /// <summary>
        /// ActivateTagView on a module with an empty tag list must still fill the address label,
        /// here from the module's address 2.
        /// </summary>
        [Fact]
        public void TagViewOfAModuleWithNoTagShowsTheModule()
        {
            using (ConIDHFForm form = new ConIDHFForm())
            {
                Call(form, "ActivateTagView", new RWM(2, RWM.Type.RWM_M18, "1.0.0"));
                Assert.Equal("Address: 2", Field<Label>(form, "labelTagRWMNB").Text);
            }
        }

        /// <summary>
        /// "fast" is not a number, yet the handler for the end of a scan must still enable Polling
        /// with a 2000 ms interval.
        /// </summary>
        [Fact]
        public void ScanEndStartsPollingWhateverTheIntervalBoxHolds()
        {
            using (ConIDHFForm form = new ConIDHFForm())
            {
                Field<ToolStripComboBox>(form, "toolStripTextBoxTime").Text = "fast";
                // No result, no error and not cancelled, as after a normal end of the scan.
                Call(form, "ReadArchitecture_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));
                System.Windows.Forms.Timer polling = Field<System.Windows.Forms.Timer>(form, "Polling");
                Assert.True(polling.Enabled);
                Assert.Equal(2000, polling.Interval);
                // Stopped by hand so the timer is not left running once the form is disposed.
                polling.Stop();
            }
        }

        /// <summary>
        /// The form runs Compare on the tag the bus reports at address 2; afterwards reading with
        /// the same arguments must still return eight zero bytes, so the 0x55 put in the grid was
        /// not written.
        /// </summary>
        [Fact]
        public void CompareOnAnHfTagWritesNothing()
        {
            using (ConIDHFForm form = new ConIDHFForm())
            using (BusLine line = new BusLine())
            {
                // Handlers use the form's private act field, so the line's Act is set there before
                // anything is executed.
                typeof(ConIDHFForm).GetField("act", Private).SetValue(form, line.Act);
                TAG fram = Assert.Single(line.Act.Status(2));
                RWM module = new RWM(2, RWM.Type.RWM_M18, "1.0.0");
                module.addTag(fram);
                Call(form, "ActivateTagView", module);
                // An int, the same type the memory grid stores after hex is typed into a cell.
                Field<DataGridView>(form, "dataGridViewMEMORY").Rows[0].Cells[1].Value = 0x55;
                Field<ComboBox>(form, "comboBoxTagCommand").Text = "Compare";
                Call(form, "buttonTagExecute_Click", null, EventArgs.Empty);

                Assert.Equal(new byte[8], line.Act.Read(2, 0x20, 0, 1, fram.UID).TabData);
            }
        }

        /// <summary>
        /// With a hex file that does not exist, clicking Program must disable the button and Close
        /// must leave the form undisposed while the run goes on; once the run fails, Exit and
        /// Program come back enabled and the log names the file.
        /// </summary>
        [Fact]
        public void FailedProgrammingRunIsReportedAndHoldsTheWindow()
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Relative paths the form resolves then start from the test output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A new GUID in the name makes sure the file does not exist.
            string missing = Path.Combine(Path.GetTempPath(), "gone-" + Guid.NewGuid().ToString("N") + ".hex");
            try
            {
                using (BusLine line = new BusLine(open: false))
                using (FormBootloader form = new FormBootloader(line.Port, null))
                {
                    // Showing the form is needed because PerformClick raises Click only on a
                    // button that can be selected, which requires it to be visible.
                    form.Show();
                    // Setting hexFile directly skips the file dialog.
                    typeof(FormBootloader).GetField("hexFile", Private).SetValue(form, missing);
                    Button program = Field<Button>(form, "buttonProgram");
                    program.PerformClick();
                    Assert.False(program.Enabled);
                    form.Close();
                    Assert.False(form.IsDisposed);

                    Button exit = Field<Button>(form, "buttonExit");
                    // Waits at most 200 × 50 ms, about 10 s, pumping messages with DoEvents so
                    // completion posted through the context runs on this thread; the loop stops as
                    // soon as Exit is enabled.
                    for (int wait = 0; wait < 200 && !exit.Enabled; wait++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.True(exit.Enabled);
                    Assert.True(program.Enabled);
                    Assert.Contains(Path.GetFileName(missing), Field<TextBox>(form, "DebugOut").Text);
                }
            }
            finally
            {
                // Restored even when an assertion fails, so later code on this thread does not
                // keep the Windows Forms context.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Four bytes that are not a saved log must make ChargeTreeView throw; opening the file for
        /// writing and deleting it afterwards must then succeed, which a handle the helper left
        /// open could block.
        /// </summary>
        [Fact]
        public void PacketLogImportReleasesAFileItCannotRead()
        {
            Type type = typeof(ConIDHFForm).Assembly.GetType("ConID1356.saveandrestoreTreeNode");
            object tree = Activator.CreateInstance(type);
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4 });

            // Reflection wraps the helper's exception in a TargetInvocationException, so any
            // exception type is accepted.
            Assert.ThrowsAny<Exception>(() => type.GetMethod("ChargeTreeView").Invoke(tree, new object[] { new TreeView(), file }));
            File.OpenWrite(file).Close();
            File.Delete(file);
        }

        /// <summary>
        /// A root with two frame nodes, the first carrying an Attributes child whose text is
        /// data="CRC=E0"; the written file must load as XML with one root holding both frames, and
        /// the attribute value must keep the '=' inside it, giving CRC=E0 rather than a cut value.
        /// </summary>
        [Fact]
        public void TreeWrittenAsXmlHasOneRootAndWholeAttributeValues()
        {
            TreeNode root = new TreeNode("log");
            TreeNode first = root.Nodes.Add("frame");
            first.Nodes.Add("Attributes").Nodes.Add("data=\"CRC=E0\"");
            root.Nodes.Add("frame");
            string file = Path.GetTempFileName();

            Type type = typeof(ConIDHFForm).Assembly.GetType("ConID1356.saveandrestoreTreeNode");
            type.GetMethod("LaunchWriting").Invoke(Activator.CreateInstance(type), new object[] { file, root });
            XmlDocument written = new XmlDocument();
            written.Load(file);
            File.Delete(file);

            Assert.Equal(2, written.DocumentElement.ChildNodes.Count);
            Assert.Equal("CRC=E0", ((XmlElement)written.DocumentElement.FirstChild).GetAttribute("data"));
        }
    }
}
