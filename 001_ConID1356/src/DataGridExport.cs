/*
 * Copies a DataGridView's column headers and cell values into the active sheet of a new Excel
 * workbook, then shows Excel to the user. Headers fill row 1, and grid row i fills sheet row i + 2
 * because Excel cells are 1-based.
 */
using Excel=Microsoft.Office.Interop.Excel; 
using System.Windows.Forms;
using System; 

namespace ConID1356
{
	internal class DataGridExport
	{
		public void export(System.Windows.Forms.DataGridView DataGridResults)
		{	
			Excel.Application oExcel= new Excel.ApplicationClass();
	        oExcel.Visible = false;
	
	        Excel.Workbook oWorkBook;
	        Excel.Worksheet oSheet;
	
	        oWorkBook = oExcel.Workbooks.Add(true);
	        oSheet = (Excel.Worksheet)oWorkBook.ActiveSheet;
	        try
	        {
	            for (int i = 0; i < DataGridResults.Columns.Count; ++i)
	                 oSheet.Cells[1, i + 1] = DataGridResults.Columns[i].HeaderText;
	
	            for (int i = 0; i < DataGridResults.Rows.Count; ++i)
	            {
	                DataGridViewRow row = DataGridResults.Rows[i];
	                for (int j = 0; j < row.Cells.Count; ++j)
	                {
	                    DataGridViewCell cell = row.Cells[j];
	                    try
	                    {
	                        // A null value becomes an empty string; a failure on one cell shows
	                        // its message and the loop moves on to the next cell.
	                        oSheet.Cells[i + 2, j + 1] = (cell.Value == null ? "" : cell.Value.ToString());
	                    }
	                    catch (Exception ex)
	                    {
	                        MessageBox.Show(ex.Message);
	                    }
	                }
	            }
	            // Excel stays hidden while the cells are written; an exception outside the
	            // per-cell handler skips this line and shows its message instead.
	            oExcel.Visible = true;
	        }
	        catch (Exception ex)
	        {
	            MessageBox.Show(ex.Message);
	        }
	        // This runs on both paths, so Excel is left under the user's control after the method
	        // returns.
	        oExcel.UserControl = true;
		}
	}
}
