using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using D.Convert;
using D.Convert.Common;
using Xunit;

namespace DConvert.Tests.Program
{
    /// <summary>The grids of the main window, driven as a user does: the cell's editing control, then leaving the cell.</summary>
    public class GridTests : MainWindow
    {
        private DataGridView Grid(string control) => All(Get<Control>(control)).OfType<DataGridView>().Single();

        /// <summary>Enters the cell, as a click does, begins its edit (F2, where the grid does not edit on enter) and gives its editing control this text or choice.</summary>
        internal static void Edit(DataGridView grid, int column, string text, int row = 0)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            if (grid.EditingControl is ComboBox combo)
                combo.SelectedIndex = combo.FindStringExact(text);
            else
                grid.EditingControl.Text = text;
        }

        /// <summary>The shipped form type with a paper format (A4) and a security feature (Pečiatka), open for a change.</summary>
        private void ChangeShippedType()
        {
            Open();
            Select("tabTypyFormularov");
            Get<ComboBox>("cmbNazov").SelectedValue = 1;
            Call("btnTypFormChange_Click");
        }

        [Fact]
        public void A_choice_in_a_combo_cell_is_stored_as_its_list_value()
        {
            ChangeShippedType();
            var formats = Grid("ucFormatyPapiera");
            Edit(formats, 0, "A3");
            formats.CurrentCell = formats[2, 0];
            var features = Grid("ucBezpecnostnePrvky");
            Edit(features, 3, "Iný manuálny vstup");
            Edit(features, 4, "plomba");
            features.CurrentCell = features[0, 0];
            Call("btnTypFormularaSave_Click");

            DropLoadedData();
            Assert.Equal(2, Settings.Ciselniky.FormatyPapiera.Single(f => f.TypFormulara == 1).FormatPapiera);
            var feature = Settings.Ciselniky.BezpecnostnePrvky.Single(b => b.TypFormulara == 1);
            Assert.Equal((7, "plomba"), (feature.SlovnyOpis, feature.Text));
            Assert.Equal("A3", formats[0, 0].FormattedValue);
        }

        /// <summary>
        /// In a process of its own, the main window in the program's message loop, where a user on the screen (another
        /// thread, with xdotool) answers the licence refusal and then, on the code-list tab: types a value into the
        /// new row, Enter, and one into the next new row; renames a value, Enter; saves; and closes the window. Or,
        /// "after save": adds a value, Enter, and its code, Enter; saves; and does so again. Or, "delete and codes": types a
        /// code in the last row, Enter, leaves the new row untouched by clicks, saves; changes the code, Enter, Up, and adds
        /// a value and its code by clicks, Enter; saves; deletes a value that a form type uses, and saves; clears a code,
        /// Enter, and deletes another value.
        /// </summary>
        public static void CodeListOnScreen(string scenario)
        {
            MainForm form = null;
            var shown = new ManualResetEventSlim();
            Exception failure = null;
            T Ui<T>(Func<T> read) => (T)form.Invoke(read);
            void Do(string xdotool)
            {
                Desktop.Xdotool(xdotool);
                Thread.Sleep(700);
            }
            T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            void Click(Control control, Func<Rectangle> area, int clicks = 1)
            {
                var point = Ui(() => { var a = area(); return control.PointToScreen(new Point(a.X + a.Width / 2, a.Y + a.Height / 2)); });
                Do($"mousemove {point.X} {point.Y} click --repeat {clicks} --delay 120 1");
            }
            var user = new Thread(() =>
            {
                try
                {
                    while (!shown.Wait(1000))
                        Desktop.Xdotool("key Return");
                    var tab = Field<TabPage>("tabCiselniky");
                    Ui(() => ((TabControl)tab.Parent).SelectedTab = tab);
                    var grid = Field<DataGridView>("gridCiselnik");
                    var save = Field<Button>("btnCiselnikySave");
                    void Save()
                    {
                        Click(save, () => save.ClientRectangle);
                        // The message that the code lists were saved; the window takes the keys back, as a window
                        // manager gives them back when a message box closes.
                        Do("key Return");
                        Desktop.Focus(Ui(() => form.Handle));
                    }
                    if (scenario == "after save")
                    {
                        foreach (var (value, code) in new[] { ("Prvy", "X1"), ("Druhy", "X2") })
                        {
                            Click(grid, () => grid.GetCellDisplayRectangle(0, grid.NewRowIndex, false));
                            Do($"type --delay 20 {value}");
                            Do("key Return");
                            Click(grid, () => grid.GetCellDisplayRectangle(2, grid.NewRowIndex - 1, false));
                            Do($"type --delay 20 {code}");
                            Do("key Return");
                            Save();
                        }
                        return;
                    }
                    if (scenario == "delete and codes")
                    {
                        // A code typed in the last row, Enter (into the new row), saved: is it in the file?
                        Click(grid, () => grid.GetCellDisplayRectangle(2, grid.NewRowIndex - 1, false));
                        Do("type --delay 20 iny");
                        Do("key Return");
                        // The new row, entered by Enter and then by a click, each time left untouched by a click on
                        // another row.
                        Click(grid, () => grid.GetCellDisplayRectangle(0, 0, false));
                        Click(grid, () => grid.GetCellDisplayRectangle(0, grid.NewRowIndex, false));
                        Click(grid, () => grid.GetCellDisplayRectangle(0, 1, false));
                        Console.WriteLine(Ui(() => grid.Rows.Count));
                        Save();
                        Console.WriteLine(File.ReadAllText(Path.Combine(Settings.PathToAppData, "Ciselniky.xml")).Contains(">iny<"));
                        // The code changed, Enter, then a value and its code in the new row, from cell to cell by clicks.
                        Click(grid, () => grid.GetCellDisplayRectangle(2, grid.NewRowIndex - 1, false));
                        Do("type --delay 20 ine");
                        Do("key Return");
                        // Up leaves the new row untouched.
                        Do("key Up");
                        Click(grid, () => grid.GetCellDisplayRectangle(0, grid.NewRowIndex, false));
                        Do("type --delay 20 Piaty");
                        Click(grid, () => grid.GetCellDisplayRectangle(2, grid.CurrentCellAddress.Y, false));
                        Do("type --delay 20 P5");
                        // Enter goes on to the new row, right below the row just added.
                        Do("key Return");
                        Console.WriteLine(Ui(() => grid.Rows.Count));
                        Save();
                        // Zmluva, which the shipped form type uses, chosen by its row header, and Delete.
                        Click(grid, () => { var row = grid.GetRowDisplayRectangle(0, false); return new Rectangle(row.X, row.Y, grid.RowHeadersWidth, row.Height); });
                        Do("key Delete");
                        var error = Ui(() => Application.OpenForms.OfType<ErrorForm>().Single());
                        Console.WriteLine(Ui(() => error.Controls.Find("lblMessage", true)[0].Text));
                        var close = Ui(() => error.Controls.Find("btnZatvorit", true)[0]);
                        Click(close, () => close.ClientRectangle);
                        Save();
                        // The code of Rozhodnutie cleared, Enter; Potvrdenie deleted: is Save still disabled?
                        Click(grid, () => grid.GetCellDisplayRectangle(2, 1, false), 2);
                        Do("key End " + string.Join(" ", Enumerable.Repeat("BackSpace", "rozhodnutie".Length)));
                        Do("key Return");
                        Click(grid, () => { var row = grid.GetRowDisplayRectangle(2, false); return new Rectangle(row.X, row.Y, grid.RowHeadersWidth, row.Height); });
                        Do("key Delete");
                        Console.WriteLine(Ui(() => save.Enabled));
                        return;
                    }
                    Click(grid, () => grid.GetCellDisplayRectangle(0, grid.NewRowIndex, false));
                    Do("type --delay 20 Dohoda");
                    Do("key Return");
                    Click(grid, () => grid.GetCellDisplayRectangle(0, grid.NewRowIndex, false));
                    Do("type --delay 20 Zapisnica");
                    Click(grid, () => grid.GetCellDisplayRectangle(0, 2, false), 2);
                    Do("key End type --delay 20 \" platby\"");
                    Do("key Return");
                    Console.Write(Ui(() => grid.Rows[2].ErrorText));
                    Click(save, () => save.ClientRectangle);
                    // The message that the code lists were saved.
                    Do("key Return");
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // Back to the middle of the screen, where the next program's message box takes the keys.
                    Desktop.Xdotool("mousemove --polar 0 0");
                    form.BeginInvoke(new Action(form.Close));
                }
            }) { IsBackground = true }; // a window that fails ends the process, where the user still waits on it
            user.Start();
            form = new MainForm();
            form.Shown += (sender, e) => shown.Set();
            Application.Run(form);
            user.Join();
            if (failure != null)
                throw failure;
        }

        [Fact]
        public void Code_list_values_are_added_and_renamed_on_the_screen_and_saved()
        {
            // No row was flagged as a repeated value.
            Assert.Equal("", InProgram.Run(typeof(GridTests), nameof(CodeListOnScreen), "rename"));

            DropLoadedData();
            var values = Settings.Ciselniky.DruhPovodnehoDokumentu.Select(d => d.Value).ToArray();
            Assert.Equal(new[] { "Zmluva", "Rozhodnutie", "Potvrdenie platby", "Iný dokument", "Dohoda", "Zapisnica" }, values);
        }

        [Fact]
        public void A_value_added_after_a_save_is_saved_with_its_code()
        {
            InProgram.Run(typeof(GridTests), nameof(CodeListOnScreen), "after save");

            DropLoadedData();
            Assert.Equal(new[] { "Zmluva/zmluva", "Rozhodnutie/rozhodnutie", "Potvrdenie/potvrdenie", "Iný dokument/", "Prvy/X1", "Druhy/X2" },
                Settings.Ciselniky.DruhPovodnehoDokumentu.Select(d => d.Value + "/" + (d.IsExtCodeNull() ? "" : d.ExtCode)));
        }

        [Fact]
        public void Code_list_codes_are_saved_as_typed_and_a_value_in_use_is_not_deleted()
        {
            var output = InProgram.Run(typeof(GridTests), nameof(CodeListOnScreen), "delete and codes");

            // The new row left untouched added no row, and the first save wrote the code typed in the last row; after
            // Piaty/P5 the grid held the five values and its new row; Delete was refused with the code's message, and the
            // value stays; a value deleted while another row shows an empty code leaves Save disabled.
            Assert.Equal("5\nTrue\n6\nNie je možné vymazať položku, ktorá je priradená typu formulára\nFalse\n", output);
            DropLoadedData();
            Assert.Equal(new[] { "Zmluva/zmluva", "Rozhodnutie/rozhodnutie", "Potvrdenie/potvrdenie", "Iný dokument/ine", "Piaty/P5" },
                Settings.Ciselniky.DruhPovodnehoDokumentu.Select(d => d.Value + "/" + (d.IsExtCodeNull() ? "" : d.ExtCode)));
        }

        [Fact]
        public void Grids_that_are_cleared_and_filled_again_go_on()
        {
            ChangeShippedType();
            Call("btnTypFormularaCancel_Click");
            Call("btnTypFormChange_Click");
            var formats = Grid("ucFormatyPapiera");
            formats.CurrentCell = formats[2, 0];
            Call("btnTypFormularaCancel_Click");

            Assert.Equal(1, formats[0, 0].Value);
            Assert.Equal("2", Grid("ucBezpecnostnePrvky")[0, 0].FormattedValue);
        }
    }
}
