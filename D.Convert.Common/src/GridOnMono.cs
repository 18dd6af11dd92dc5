using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace D.Convert.Common
{
    /// <summary>
    /// Where Mono's DataGridView differs from Windows Forms in what the grids of the program rely on, a grid is made to
    /// behave as on Windows. On Windows nothing is changed.
    /// </summary>
    public static class GridOnMono
    {
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        private static readonly FieldInfo NewRowEditing = typeof(DataGridView).GetField("new_row_editing", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly MethodInfo OnCellValidated = typeof(DataGridView).GetMethod("OnCellValidated", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly MethodInfo PrepareEditingRow = typeof(DataGridView).GetMethod("PrepareEditingRow", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly FieldInfo EditingRow = typeof(DataGridView).GetField("editing_row", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly FieldInfo CurrentCell = typeof(DataGridView).GetField("currentCell", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly FieldInfo IsCurrentCellDirty = typeof(DataGridView).GetField("isCurrentCellDirty", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly MethodInfo OnCurrentCellDirtyStateChanged = typeof(DataGridView).GetMethod("OnCurrentCellDirtyStateChanged", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly MethodInfo OnUserDeletingRow = typeof(DataGridView).GetMethod("OnUserDeletingRow", BindingFlags.Instance | BindingFlags.NonPublic);

        private static readonly MethodInfo OnUserDeletedRow = typeof(DataGridView).GetMethod("OnUserDeletedRow", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Call once the grid's columns are made, before its rows. Its combo cells keep the ValueMember of the chosen
        /// item and show its DisplayMember (Mono keeps the chosen text, which a cleared grid then fails to commit, and
        /// shows the value); a cell is validated again once its edit has ended (Mono raises CellValidated before the
        /// committed value is set, and not when the cell is left); rows that the user adds to a bound grid are added
        /// and kept as on Windows; an editing control shows the value that Rows.Add(values) gives its cell; the Delete key
        /// asks UserDeletingRow and tells UserDeletedRow; a check box's tick makes its cell dirty at once.
        /// </summary>
        public static void AsOnWindows(this DataGridView grid)
        {
            if (!IsMono)
                return;
            foreach (var column in grid.Columns.OfType<DataGridViewComboBoxColumn>())
            {
                var template = (DataGridViewComboBoxCell)column.CellTemplate;
                column.CellTemplate = new ListComboBoxCell { DataSource = template.DataSource, DisplayMember = template.DisplayMember, ValueMember = template.ValueMember };
            }
            grid.CellEndEdit += (sender, e) =>
            {
                OnCellValidated.Invoke(grid, new object[] { e });
                // Mono ends the adding of a row only on the grid's new row, which the row that a bound grid added no
                // longer is: once its edit has ended, a click on the new row adds another row, as on Windows.
                if (e.RowIndex != grid.NewRowIndex)
                    NewRowEditing?.SetValue(grid, false);
            };
            // A row that the user added to a bound grid is committed when the grid is left, as Windows does, unless
            // nothing was entered in it.
            grid.Leave += (sender, e) =>
            {
                if (grid.CurrentRow?.DataBoundItem is DataRowView { IsNew: true } row && !CancelUntouchedRow(grid))
                    row.EndEdit();
            };
            // Mono takes the new row of a bound grid away as it begins to add a row there; where that row held the
            // current cell (after a save, or from the last row), moving the cell cancelled the adding, and a second row
            // was added under the first: the adding goes on.
            grid.UserDeletedRow += (sender, e) =>
            {
                if (grid.DataSource != null && e.Row?.IsNewRow == true && NewRowEditing?.GetValue(grid) is false)
                    NewRowEditing.SetValue(grid, true);
            };
            // A click on another cell of the row that Mono is adding: Mono ends a typed value's edit by going on to a
            // new row, and a row left untouched it cancels, and fails on the removed cell. As on Windows, a row that
            // holds a typed value no longer is the new row: the list adds it (a row that the list still held as being
            // added, Mono would cancel once the new row is entered), and the row that the grid adds for it below is
            // the new row. An untouched one stays added while the click moves on. A click on another row cancels an
            // untouched one first (Mono, cancelling it as the click leaves it, begins to add a row again).
            grid.MouseDown += (sender, e) =>
            {
                var row = grid.CurrentCellAddress.Y;
                var hit = grid.HitTest(e.X, e.Y).RowIndex;
                var typed = (grid.EditingControl as IDataGridViewEditingControl)?.EditingControlValueChanged == true;
                if (NewRowEditing?.GetValue(grid) is not true || row != grid.NewRowIndex || hit < 0)
                    return;
                if (hit != row)
                {
                    if (!typed)
                        CancelUntouchedRow(grid);
                }
                else if (typed)
                {
                    NewRowEditing.SetValue(grid, false);
                    grid.BindingContext[grid.DataSource, grid.DataMember].EndCurrentEdit();
                    EditingRow.SetValue(grid, grid.Rows[grid.NewRowIndex]);
                }
                else if (!grid.IsCurrentCellInEditMode)
                    CurrentCell.SetValue(grid, null);
            };
            // Mono's Delete key removes the selected rows without UserDeletingRow and UserDeletedRow: each row is
            // asked for and removed here, as on Windows, and none is left selected for Mono.
            grid.KeyDown += (sender, e) =>
            {
                // A key that goes up from the row that Mono is adding, left untouched: the row is cancelled first, as a
                // click on another row does, and the key goes on from the new row, which Mono leaves without adding.
                if (e.KeyCode is Keys.Up or Keys.PageUp || e.KeyData == (Keys.Control | Keys.Home))
                {
                    var column = grid.CurrentCellAddress.X;
                    if (NewRowEditing?.GetValue(grid) is true && CancelUntouchedRow(grid))
                    {
                        NewRowEditing.SetValue(grid, true);
                        grid.CurrentCell = grid[column, grid.NewRowIndex];
                        NewRowEditing.SetValue(grid, false);
                    }
                }
                if (e.KeyData != Keys.Delete || !grid.AllowUserToDeleteRows)
                    return;
                var rows = grid.SelectedRows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToList();
                // A row that the grid began to add and that holds nothing would stay in the list under the removed ones.
                CancelUntouchedRow(grid);
                foreach (var row in rows)
                {
                    row.Selected = false;
                    var deleting = new DataGridViewRowCancelEventArgs(row);
                    OnUserDeletingRow.Invoke(grid, new object[] { deleting });
                    if (deleting.Cancel)
                        continue;
                    if (grid.DataSource != null)
                        grid.BindingContext[grid.DataSource, grid.DataMember].RemoveAt(row.Index);
                    else
                        grid.Rows.Remove(row);
                    OnUserDeletedRow.Invoke(grid, new object[] { new DataGridViewRowEventArgs(row) });
                }
            };
            // Mono never makes the current cell dirty, and a check box's value changes only once its cell is left: a
            // tick makes the cell dirty, so that a grid that commits on CurrentCellDirtyStateChanged gets it at once.
            grid.CellContentClick += (sender, e) =>
            {
                if (grid.CurrentCell is DataGridViewCheckBoxCell { EditingCellValueChanged: true } && grid.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex))
                {
                    IsCurrentCellDirty.SetValue(grid, true);
                    OnCurrentCellDirtyStateChanged.Invoke(grid, new object[] { EventArgs.Empty });
                    IsCurrentCellDirty.SetValue(grid, false);
                }
            };
            // Mono begins to edit a new row's first cell before Rows.Add(values) sets the values: the editing control
            // takes its cell's value once it is set, unless the user has changed it.
            grid.CellValueChanged += (sender, e) =>
            {
                if (grid.IsCurrentCellInEditMode && grid.CurrentCell.EditType != null && !grid.IsCurrentCellDirty && grid.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex))
                    grid.RefreshEdit();
            };
        }

        /// <summary>Cancels the row that a bound grid adds and holds the current cell, unless something was entered in it.</summary>
        private static bool CancelUntouchedRow(DataGridView grid)
        {
            if (!(grid.CurrentRow?.DataBoundItem is DataRowView { IsNew: true } row) || row.Row.Table.Columns.Cast<DataColumn>().Any(column => !column.AutoIncrement && row.Row[column] != DBNull.Value))
                return false;
            // Left on the cancelled row, Mono goes back to its new row and adds a row there, which a save kept pending in
            // the list and the next added row then overran; the new row that Mono took away as it began to add this one
            // is put back.
            NewRowEditing?.SetValue(grid, false);
            grid.CurrentCell = null;
            row.CancelEdit();
            PrepareEditingRow.Invoke(grid, new object[] { false, false });
            return true;
        }

        /// <summary>A combo cell that maps between its list's ValueMember and DisplayMember, as on Windows.</summary>
        private sealed class ListComboBoxCell : DataGridViewComboBoxCell
        {
            /// <summary>The member <paramref name="to"/> of the list item whose member <paramref name="from"/> is the value, or null.</summary>
            private object Map(object value, string from, string to)
            {
                if (value == null || value == DBNull.Value || DataSource == null || string.IsNullOrEmpty(ValueMember))
                    return null;
                foreach (var item in (IEnumerable)ListBindingHelper.GetList(DataSource))
                {
                    var properties = TypeDescriptor.GetProperties(item);
                    if (Equals(properties[from]?.GetValue(item)?.ToString(), value.ToString()))
                        return properties[to]?.GetValue(item);
                }
                return null;
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // A cell left without a choice keeps its value, as on Windows, where it is not committed.
                return Map(formattedValue, DisplayMember, ValueMember)
                    ?? (string.IsNullOrEmpty(formattedValue as string) ? (RowIndex < 0 ? cellStyle.DataSourceNullValue : Value) : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter));
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return Map(value, ValueMember, DisplayMember) ?? base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            /// <summary>The editing combo shows the cell's item (Mono leaves it on the list's first).</summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                var combo = (ComboBox)DataGridView.EditingControl;
                combo.SelectedIndex = combo.FindStringExact(initialFormattedValue as string ?? string.Empty);
            }
        }
    }
}
