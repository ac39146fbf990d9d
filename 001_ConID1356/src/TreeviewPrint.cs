using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ConID1356
{
    /// <summary>
    /// Print preview of a TreeView: every node, indented by its depth with its image, page after
    /// page.
    /// </summary>
    public class TreeviewPrint
    {
        private const int Indent = 20;
        private readonly List<KeyValuePair<int, TreeNode>> lines = new List<KeyValuePair<int, TreeNode>>();
        private TreeView tree;
        private string title;
        private int currentLine;

        /// <summary>
        /// True when a printer is installed to preview for.
        /// </summary>
        public bool IsInitOK
        {
            get { return PrinterSettings.InstalledPrinters.Count > 0; }
        }

        public void PrintPreviewTree(TreeView tree, string title)
        {
            this.tree = tree;
            this.title = title;
            lines.Clear();
            AddNodes(tree.Nodes, 0);

            PrintDocument document = new PrintDocument();
            document.DocumentName = title;
            document.BeginPrint += delegate { currentLine = 0; };
            document.PrintPage += PrintPage;
            PrintPreviewDialog preview = new PrintPreviewDialog();
            preview.Document = document;
            preview.ShowDialog();
        }

        private void AddNodes(TreeNodeCollection nodes, int depth)
        {
            foreach (TreeNode node in nodes)
            {
                lines.Add(new KeyValuePair<int, TreeNode>(depth, node));
                AddNodes(node.Nodes, depth + 1);
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = tree.Font;
            float lineHeight = System.Math.Max(font.GetHeight(e.Graphics), 16) + 2;
            float y = e.MarginBounds.Top;
            using (Font titleFont = new Font(font.FontFamily, 14, FontStyle.Bold))
            {
                e.Graphics.DrawString(title, titleFont, Brushes.Black, e.MarginBounds.Left, y);
                y += titleFont.GetHeight(e.Graphics) + 10;
            }
            while (currentLine < lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
            {
                TreeNode node = lines[currentLine].Value;
                float x = e.MarginBounds.Left + lines[currentLine].Key * Indent;
                int image = node.ImageIndex >= 0 ? node.ImageIndex : tree.ImageIndex;
                if (tree.ImageList != null && image >= 0 && image < tree.ImageList.Images.Count)
                {
                    e.Graphics.DrawImage(tree.ImageList.Images[image], x, y, 16, 16);
                    x += 18;
                }
                e.Graphics.DrawString(node.Text, font, Brushes.Black, x, y);
                y += lineHeight;
                currentLine++;
            }
            e.HasMorePages = currentLine < lines.Count;
        }
    }
}
