// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace cloudz
{
    public class StyleHelper
    {
        public static readonly StyleHelper Instance = new StyleHelper();

        /// <summary>
        /// Gives a grid the program's look (striped rows, a plain header) and makes its bound
        /// columns show what they show on Windows, where Mono's grid falls short (below).
        /// </summary>
        public void SetStyle(DataGridView grid)
        {
            grid.EnableHeadersVisualStyles = false;
            grid.BorderStyle = BorderStyle.None;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;

            // Mono's grid maps its columns to the source's properties only when its own
            // DataSource is set: it is set again when its BindingSource changes source or columns.
            BindingSource source = grid.DataSource as BindingSource;
            if (source != null)
            {
                MethodInvoker rebind = delegate
                {
                    grid.DataSource = null;
                    grid.DataSource = source;
                };
                source.DataSourceChanged += delegate { rebind(); };
                source.ListChanged += delegate(object sender, ListChangedEventArgs e)
                {
                    if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted) rebind();
                };
            }

            // Mono's image cell can't show DBNull: an empty image cell shows nothing.
            grid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e)
            {
                if (e.Value != DBNull.Value || !(grid.Columns[e.ColumnIndex] is DataGridViewImageColumn)) return;
                e.Value = null;
                e.FormattingApplied = true;
            };

            // Mono's grid raises CellContentClick on the first click of a double-click on a cell's
            // content, then CellDoubleClick, never CellContentDoubleClick: it is raised here.
            if (Type.GetType("Mono.Runtime") != null)
            {
                bool onContent = false;
                grid.CellMouseDown += delegate(object sender, DataGridViewCellMouseEventArgs e) { if (e.Clicks == 1) onContent = false; };
                grid.CellContentClick += delegate { onContent = true; };
                grid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
                {
                    if (onContent) typeof(DataGridView).GetMethod("OnCellContentDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
                };
            }

            // Mono's check box cell reads and writes only bools, whatever TrueValue and FalseValue
            // say: the check box columns that have them are toggled and drawn here.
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
