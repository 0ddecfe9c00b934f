// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace cloudz
{
    public class StyleHelper
    {
        public static readonly StyleHelper Instance = new StyleHelper();

        /// <summary>
        /// Gives a grid the program's look: striped rows and a plain header. Its check box
        /// columns with a TrueValue show and store that value and their FalseValue.
        /// </summary>
        public void SetStyle(DataGridView grid)
        {
            grid.EnableHeadersVisualStyles = false;
            grid.BorderStyle = BorderStyle.None;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
            // Mono's check box cell reads and writes only bools, so these columns are toggled and
            // drawn here instead of by the cell.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column is DataGridViewCheckBoxColumn && ((DataGridViewCheckBoxColumn)column).TrueValue != null) column.ReadOnly = true;
            }
            grid.CellContentClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                DataGridViewCheckBoxColumn column = e.RowIndex < 0 ? null : grid.Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
                if (column == null || column.TrueValue == null) return;
                DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.Value = Equals(cell.Value, column.TrueValue) ? column.FalseValue : column.TrueValue;
            };
            grid.CellPainting += delegate(object sender, DataGridViewCellPaintingEventArgs e)
            {
                DataGridViewCheckBoxColumn column = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : grid.Columns[e.ColumnIndex] as DataGridViewCheckBoxColumn;
                if (column == null || column.TrueValue == null) return;
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                Point at = new Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2);
                CheckBoxRenderer.DrawCheckBox(e.Graphics, at, Equals(e.Value, column.TrueValue) ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
                e.Handled = true;
            };
        }
    }
}
