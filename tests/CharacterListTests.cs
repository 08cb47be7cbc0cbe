/*
 * Tests the CharacterList window by reading its private fields and calling its private handlers
 * through reflection. Most tests open a fresh form with Open, which shows it and pumps messages
 * until the background load thread is gone. Because the form finishes work on other threads,
 * checks wait in Pump rather than asserting at once. The last test instead closes the form while
 * loading is still running and watches for unhandled exceptions.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Characters;
using Xunit;

// The window tests share one UI and one clipboard.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CharacterListTests {
    /// <summary>
    /// The name must match a private instance field exactly, or GetField returns null and the
    /// lookup throws.
    /// </summary>
    static T Field<T>(object form, string name) {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Fires event handlers directly with made-up event arguments, so no real keyboard or mouse
    /// input is needed.
    /// </summary>
    static void Call(object form, string name, params object[] args) {
        form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
    }

    // Pumps the form's messages and timers until the condition holds.
    static void Pump(Func<bool> done) {
        // Caps each wait at two minutes, so a condition that never becomes true fails the test
        // instead of hanging it.
        Stopwatch clock = Stopwatch.StartNew();
        while(!done()) {
            Assert.True(clock.Elapsed < TimeSpan.FromMinutes(2), "timed out");
            // Runs queued messages and timer ticks on this thread, which is what lets the form
            // react to focus changes and to its worker threads.
            Application.DoEvents();
        }
    }

    // Opens the window as Program does and waits for the load thread to hand over.
    static CharacterList Open() {
        CharacterList form = new CharacterList();
        form.Show();
        // A null backgroundLoad is taken to mean loading has finished.
        Pump(() => Field<Thread>(form, "backgroundLoad") == null);
        return form;
    }

    static string Row(ListViewItem item) {
        // Joins all columns into one string, for example "U+0041 | A | Lu | LATIN CAPITAL LETTER
        // A", so a single assert checks the whole row.
        return string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
    }

    [Fact]
    public void OpeningTheWindowLoadsEveryCharacter() {
        using(CharacterList form = Open()) {
            ListView list = Field<ListView>(form, "lstCharacters");
            Assert.False(Field<TableLayoutPanel>(form, "tabLoad").Visible);
            // List rows are expected to follow the UnicodeData arrays one to one, which is why the
            // next line can use an array index as a row index.
            Assert.Equal(UnicodeData.Codepoint.Length, list.Items.Count);
            Assert.Equal("U+0041 | A | Lu | LATIN CAPITAL LETTER A", Row(list.Items[Array.IndexOf(UnicodeData.Codepoint, 0x41)]));
        }
    }

    [Fact]
    public void SearchBoxHintAndFilterLinks() {
        using(CharacterList form = Open()) {
            TextBox search = Field<TextBox>(form, "txtSearch");
            Panel filters = Field<Panel>(form, "panSearch");
            // With no focus, the box shows this hint instead of a query.
            Assert.Equal("Search characters...", search.Text);

            search.Focus();
            // Focus handling runs through messages, so the filter panel only appears after
            // pumping.
            Pump(() => filters.Visible);
            Assert.Equal("", search.Text);
            Assert.False(search.Font.Italic);

            search.Text = "latin";
            LinkLabel category = filters.Controls.OfType<LinkLabel>().Single(l => l.Text == "Category:");
            // The Category link turns "latin" into "latin category:", adding a space and the
            // lowercased property name.
            Call(form, "lnkAddProperty_LinkClicked", category, new LinkLabelLinkClickedEventArgs(category.Links[0]));
            Assert.Equal("latin category:", search.Text);

            search.Text = "";
            Field<ListView>(form, "lstCharacters").Focus();
            // Leaving the box while it is empty brings back the italic hint.
            Pump(() => !filters.Visible);
            Assert.Equal("Search characters...", search.Text);
            Assert.True(search.Font.Italic);
        }
    }

    [Fact]
    public void SearchKeepsOnlyMatchingRows() {
        using(CharacterList form = Open()) {
            ListView list = Field<ListView>(form, "lstCharacters");
            TextBox search = Field<TextBox>(form, "txtSearch");
            search.Focus();
            // Waits for the hint to be cleared before typing the query.
            Pump(() => !search.Font.Italic);
            search.Text = "category:Lu latin";
            // The search counts as done once the last query the form started equals the box text
            // and no worker thread is running.
            Pump(() => Field<string>(form, "backgroundSearch") == search.Text && Field<Thread>(form, "backgroundLoad") == null);

            // The count is computed straight from the arrays. Category and codepoint text never
            // contain "latin", so the description check covers the bare term.
            int expected = Enumerable.Range(0, UnicodeData.Codepoint.Length)
                .Count(i => UnicodeData.Category[i] == "Lu" && UnicodeData.Description[i].Contains("LATIN"));
            // Guards against a pass where both counts are zero.
            Assert.True(expected > 0);
            Assert.Equal(expected, list.Items.Count);
            Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.Contains("LATIN", item.SubItems[3].Text));
        }
    }

    [Fact]
    public void CtrlCCopiesTheSelectedRows() {
        using(CharacterList form = Open()) {
            ListView list = Field<ListView>(form, "lstCharacters");
            list.Items[Array.IndexOf(UnicodeData.Codepoint, 0x41)].Selected = true;
            // 0xD800 is a surrogate whose character column is empty; the expected text shows that
            // empty column is left out of the copied line.
            list.Items[Array.IndexOf(UnicodeData.Codepoint, 0xD800)].Selected = true;
            Call(form, "lstCharacters_KeyDown", list, new KeyEventArgs(Keys.Control | Keys.C));
            // Rows are joined with "\n" and columns with ", ".
            Assert.Equal("U+0041, A, Lu, LATIN CAPITAL LETTER A\nU+D800, Cs, <Non Private Use High Surrogate, First>", Clipboard.GetText());
        }
    }

    [Fact]
    public void CtrlEFocusesTheSearchBox() {
        using(CharacterList form = Open()) {
            Field<ListView>(form, "lstCharacters").Focus();
            // The shortcut is handled on the form itself, not on the focused list.
            Call(form, "CharacterList_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.E));
            Assert.Same(Field<TextBox>(form, "txtSearch"), form.ActiveControl);
        }
    }

    [Fact]
    public void ResizingGivesTheDescriptionTheRest() {
        using(CharacterList form = Open()) {
            ListView list = Field<ListView>(form, "lstCharacters");
            form.Width += 200;
            // Lets the resize layout run before the widths are read.
            Application.DoEvents();
            int others = list.Columns.Cast<ColumnHeader>().Take(3).Sum(c => c.Width);
            // The description column gets the client width left over after the first three
            // columns.
            Assert.Equal(list.ClientRectangle.Width - others, list.Columns[3].Width);
        }
    }

    [Fact]
    public void ClosingDuringTheLoadEndsIt() {
        object error = null;
        // An exception on the load thread would not reach the test thread, so it is captured here
        // instead.
        UnhandledExceptionEventHandler record = (sender, e) => error = e.ExceptionObject;
        AppDomain.CurrentDomain.UnhandledException += record;
        CharacterList form = new CharacterList();
        form.Show();
        Thread load = Field<Thread>(form, "backgroundLoad");
        // Checks the form is closed while loading is still in progress.
        Assert.True(load.IsAlive);
        form.Close();
        // Join returns false if the thread is still running after 30 seconds.
        Assert.True(load.Join(TimeSpan.FromSeconds(30)));
        // Unhooked before asserting, so the handler stays attached only for this test.
        AppDomain.CurrentDomain.UnhandledException -= record;
        Assert.Null(error);
    }
}
