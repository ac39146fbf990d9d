/*
 * Draws a DataGridView one printed page per call. The row cursor and page counter persist between
 * calls, so the caller must call DrawDataGridView once per page until it returns false. Visible
 * columns are shrunk by a single shared factor when they are wider than the page. DrawRow lays out
 * both the header row and every data row the same way.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ConID1356
{
    /// <summary>
    /// Prints a DataGridView: an optional title, then the column headers and the rows, as many
    /// rows a page as fit between the document's margins. Each call of DrawDataGridView draws one
    /// page and says whether another one follows.
    /// </summary>
    public class DataGridViewPrinter
    {
        private readonly DataGridView grid;
        private readonly PrintDocument document;
        private readonly bool centerOnPage;
        private readonly bool withTitle;
        private readonly string titleText;
        private readonly Font titleFont;
        private readonly Color titleColor;
        private readonly bool withPaging;
        /// <summary>
        /// Index of the next grid row to print, carried from one page to the next.
        /// </summary>
        private int currentRow;
        private int pageNumber;

        public DataGridViewPrinter(DataGridView grid, PrintDocument document, bool centerOnPage, bool withTitle,
            string titleText, Font titleFont, Color titleColor, bool withPaging)
        {
            this.grid = grid;
            this.document = document;
            this.centerOnPage = centerOnPage;
            this.withTitle = withTitle;
            this.titleText = titleText;
            this.titleFont = titleFont;
            this.titleColor = titleColor;
            this.withPaging = withPaging;
        }

        /// <summary>
        /// Draws the next page. Returns true while rows are left for a further page; the last page
        /// returns false and the next call starts again from the first row.
        /// </summary>
        public bool DrawDataGridView(Graphics g)
        {
            PageSettings page = document.DefaultPageSettings;
            // Printable area inside the margins; for example, an 850-wide page with margins of 100
            // on each side leaves a width of 650.
            Rectangle bounds = new Rectangle(page.Margins.Left, page.Margins.Top,
                page.Bounds.Width - page.Margins.Left - page.Margins.Right,
                page.Bounds.Height - page.Margins.Top - page.Margins.Bottom);
            Font font = grid.Font;

            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            float totalWidth = 0;
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible)
                {
                    columns.Add(column);
                    totalWidth += column.Width;
                }
            // For example, visible widths totalling 800 in a 650-wide area give 0.8125, and every
            // column shrinks by that factor; narrower grids keep 1 and are never enlarged.
            float scale = totalWidth > bounds.Width ? bounds.Width / totalWidth : 1;
            // Centering uses the scaled table width, so a shrunk table that fills the area gets no
            // offset.
            float left = bounds.Left + (centerOnPage ? (bounds.Width - totalWidth * scale) / 2 : 0);
            // The extra 6 leaves room for the 3-pixel top inset that DrawRow gives the text.
            float rowHeight = font.GetHeight(g) + 6;
            float y = bounds.Top;
            pageNumber++;

            if (withTitle)
            {
                using (Brush brush = new SolidBrush(titleColor))
                    g.DrawString(titleText, titleFont, brush, bounds.Left + (centerOnPage ? (bounds.Width - g.MeasureString(titleText, titleFont).Width) / 2 : 0), y);
                y += titleFont.GetHeight(g) + 6;
            }

            // The header is redrawn at the top of every page, below the title.
            DrawRow(g, columns, scale, left, y, rowHeight, font, column => column.HeaderText, true);
            y += rowHeight;

            // Leaves out the empty new-row placeholder shown when users may add rows.
            int rows = grid.AllowUserToAddRows ? grid.Rows.Count - 1 : grid.Rows.Count;
            // Stops once the next row would cross the bottom margin; the remaining rows wait for
            // the next call.
            while (currentRow < rows && (y + rowHeight <= bounds.Bottom || y == bounds.Top))
            {
                DataGridViewRow row = grid.Rows[currentRow];
                // Cells are looked up by the column's grid index, so hidden columns are skipped,
                // and a null formatted value prints as an empty string.
                DrawRow(g, columns, scale, left, y, rowHeight, font, column => System.Convert.ToString(row.Cells[column.Index].FormattedValue), false);
                y += rowHeight;
                currentRow++;
            }

            if (withPaging)
                g.DrawString("Page " + pageNumber, font, Brushes.Black, bounds.Left, bounds.Bottom);

            if (currentRow < rows)
                return true;
            // Resets the state so the next print job begins again at the first row and page 1.
            currentRow = 0;
            pageNumber = 0;
            return false;
        }

        private static void DrawRow(Graphics g, List<DataGridViewColumn> columns, float scale, float left, float y,
            float height, Font font, System.Func<DataGridViewColumn, string> text, bool header)
        {
            float x = left;
            foreach (DataGridViewColumn column in columns)
            {
                RectangleF cell = new RectangleF(x, y, column.Width * scale, height);
                if (header)
                    g.FillRectangle(Brushes.LightGray, cell);
                // The border is drawn on every cell, header or not.
                g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                // The text is inset 2 pixels on each side and 3 at the top so it stays clear of
                // the border.
                g.DrawString(text(column), font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y + 3, cell.Width - 4, cell.Height - 3));
                x += cell.Width;
            }
        }
    }
}
