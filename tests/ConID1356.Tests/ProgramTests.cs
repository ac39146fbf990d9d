/*
 * Checks the grid printer, hex entry in the memory grid, the tree nodes built for logged frames
 * and export and import of the frame log. The printer test counts rows through a cell type that
 * records every row index whose value is formatted. The log tests build frames with Packet, turn
 * them into TreeNodes and pass them through saveandrestoreTreeNode by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fennobex.RFID;
using Xunit;

namespace ConID1356.Tests
{
    public class ProgramTests
    {
        /// <summary>A grid cell that notes each row whose value the printer asks for.</summary>
        private class CountingCell : DataGridViewTextBoxCell
        {
            /// <summary>
            /// Static and never cleared, so the count in the printer test holds only while no other
            /// test formats a CountingCell in the same process.
            /// </summary>
            public static readonly List<int> Drawn = new List<int>();

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter,
                DataGridViewDataErrorContexts context)
            {
                // The index is recorded before the base formatting, so the list keeps the order in
                // which rows were drawn.
                Drawn.Add(rowIndex);
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
        }

        /// <summary>
        /// 256 rows cannot fit on one 850×1100 page; the loop takes a true return from
        /// DrawDataGridView as meaning another page follows, and every row must be formatted
        /// exactly once and in order, so no row is lost or repeated at a page break.
        /// </summary>
        [Fact]
        public void GridPrinterDrawsEveryRowOverSeveralPages()
        {
            // the memory grid of a 256-block tag; printing needs a printer (.ci/run adds CUPS-PDF)
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            // The column's template cell is a CountingCell, so each row added gets a counted cell.
            grid.Columns.Add(new DataGridViewColumn(new CountingCell()) { HeaderText = "Block" });
            for (int row = 0; row < 256; row++)
                grid.Rows.Add(row.ToString("X2"));
            PrintDocument document = new PrintDocument();
            document.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);
            DataGridViewPrinter printer = new DataGridViewPrinter(grid, document, true, true, "Data Memory",
                new Font("Tahoma", 16, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);

            int pages = 1;
            // Pages are drawn onto a bitmap of printer page size through its Graphics.
            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
                while (printer.DrawDataGridView(g))
                    pages++;

            Assert.True(pages > 1);
            Assert.Equal(256, CountingCell.Drawn.Count);
            for (int row = 0; row < 256; row++)
                Assert.Equal(row, CountingCell.Drawn[row]);
        }

        /// <summary>
        /// Typing "AB" into a cell and ending the edit must store the int 0xAB, 171, not the text.
        /// </summary>
        [Fact]
        public void HexTypedIntoTheMemoryGridBecomesTheByte()
        {
            using (ConIDHFForm form = new ConIDHFForm())
            {
                FieldInfo field = typeof(ConIDHFForm).GetField("dataGridViewMEMORY", BindingFlags.Instance | BindingFlags.NonPublic);
                DataGridView grid = (DataGridView)field.GetValue(form);
                // A Block column and one data column are added so Cells[1] of row 0 exists to
                // edit.
                grid.Columns.Add("Block", "Block");
                grid.Columns.Add("O0", "0");
                grid.Rows.Add(1);
                grid.CurrentCell = grid.Rows[0].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "AB";
                grid.EndEdit();
                Assert.Equal(0xAB, grid.Rows[0].Cells[1].Value);
            }
        }

        /// <summary>
        /// formatForStatus(250, 3) puts 250 as FA and 3 as 03 in the frame text; the OUT node gets
        /// image 1, nine child nodes, the destination 03 at index 2 and the command with its name
        /// at index 5.
        /// </summary>
        [Fact]
        public void FrameLogNodeShowsDirectionAndFields()
        {
            ConIDHF.Packet sent = new ConIDHF.Packet();
            sent.formatForStatus(250, 3);
            TreeNode node = sent.getPacketNode();
            Assert.Equal(1, node.ImageIndex);
            Assert.Contains("OUT Status : 0F FA 03 00 02 00 00", node.Text);
            Assert.Equal(9, node.Nodes.Count);
            Assert.Equal("DST : 03", node.Nodes[2].Text);
            Assert.Equal("CMD : 00 (Status)", node.Nodes[5].Text);

            // A frame built from the same bytes but marked IN must get image 2.
            ConIDHF.Packet received = new ConIDHF.Packet(sent.getByteArray());
            received.Direction = ConIDHF.Sense.IN;
            Assert.Equal(2, received.getPacketNode().ImageIndex);
        }

        /// <summary>
        /// A log of one sent and one received frame is saved with SauveTreeView and loaded back
        /// with ChargeTreeView; both top-level nodes must return with the same text and image.
        /// </summary>
        [Fact]
        public void ExportedPacketLogImportsWithTheSameNodes()
        {
            ConIDHF.Packet sent = new ConIDHF.Packet();
            sent.formatForRwmInfo(250, 1);
            ConIDHF.Packet received = new ConIDHF.Packet(sent.getByteArray());
            received.Direction = ConIDHF.Sense.IN;
            TreeView log = new TreeView();
            log.Nodes.Add(sent.getPacketNode());
            log.Nodes.Add(received.getPacketNode());
            string file = Path.GetTempFileName();

            // the form's export and import handlers use saveandrestoreTreeNode
            Type type = typeof(ConIDHFForm).Assembly.GetType("ConID1356.saveandrestoreTreeNode");
            // One helper instance does both the export and the import.
            object tree = Activator.CreateInstance(type);
            type.GetMethod("SauveTreeView").Invoke(tree, new object[] { log, file });
            TreeView imported = new TreeView();
            type.GetMethod("ChargeTreeView").Invoke(tree, new object[] { imported, file });
            File.Delete(file);

            // (Mono's TreeNode deserialization drops child nodes, so only the frames are compared)
            Assert.Equal(2, imported.Nodes.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(log.Nodes[i].Text, imported.Nodes[i].Text);
                Assert.Equal(log.Nodes[i].ImageIndex, imported.Nodes[i].ImageIndex);
            }
        }
    }
}
