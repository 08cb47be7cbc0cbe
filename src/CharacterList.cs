using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Characters {
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CharacterList : Form {
        public CharacterList() {
            InitializeComponent();
        }

        private Thread backgroundLoad;
        /// <summary>
        /// Snapshot of the filter text the running load used. It stays "" while the hint text is
        /// shown, so the hint is never treated as a query.
        /// </summary>
        private String backgroundSearch = "";

        private List<Dictionary<String, String>> characters;
        /// <summary>
        /// Starts at 1 because a ProgressBar Maximum of 0 would leave nothing to fill before the
        /// first UpdateProgress.
        /// </summary>
        private int loadMaximum = 1, loadValue;

        private void CharacterList_Load(object sender, EventArgs e) {
            // Move the loading table into the client area of the window
            tabLoad.Dock = DockStyle.Fill;

            // Show the search textbox's hint text while it isn't focused
            txtSearch_Leave(sender, e);
            
            // The list is built off the UI thread so the form stays responsive. Every control
            // change goes back through Invoke.
            backgroundLoad = new Thread(BackgroundLoad);
            backgroundLoad.Start();
        }
        private void CharacterList_FormClosing(object sender, FormClosingEventArgs e) {
            if(backgroundLoad != null) {
                // Stops a load still running when the window closes, so it does not Invoke on a
                // disposed form.
                backgroundLoad.Abort();
            }
        }
        private void CharacterList_Resize(object sender, EventArgs e) {
            UpdateColumns();
        }

        private void lstCharacters_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
            e.DrawDefault = true;
        }
        private void lstCharacters_DrawItem(object sender, DrawListViewItemEventArgs e) {
            // Only the row itself is owner drawn, as empty. The subitem and header handlers paint
            // normally, so the row is not drawn twice.
            e.DrawDefault = false;
        }
        private void lstCharacters_DrawSubItem(object sender, DrawListViewSubItemEventArgs e) {
            e.DrawDefault = true;
        }

        private void LoadCharacterList() {
            for(int i = 0, end = UnicodeData.Codepoint.Length; i < end; i++) {
                Dictionary<String, String> data = new Dictionary<string, string>();

                data.Add("codepoint", "U+" + UnicodeData.Codepoint[i].ToString("X4"));
                // Lone surrogate codepoints get an empty glyph, because Char.ConvertFromUtf32
                // throws for values in the surrogate range.
                data.Add(
                    "character",
                    Char.IsSurrogate((char)UnicodeData.Codepoint[i]) ? "" : Char.ConvertFromUtf32(UnicodeData.Codepoint[i])
                );

                data.Add("category", UnicodeData.Category[i]);
                data.Add("description", UnicodeData.Description[i]);

                characters.Add(data);
            }
        }

        // Load characters in the background
        private void BackgroundLoad() {
            // Only load the full character list once, later searches and clears load it from memory
            if(this.characters == null) {
                // Capacity 65536 covers the whole basic range, so the list never grows while it
                // fills.
                this.characters = new List<Dictionary<String, String>>(65536);
                LoadCharacterList();
            }

            // Runs on every search, and only the first run pays for building the dictionaries.
            // The list is refilled inside one update, so it is laid out once rather than per row.
            this.lstCharacters.Invoke((ForegroundCall)this.lstCharacters.BeginUpdate);
            this.FilterCharacterList();
            this.lstCharacters.Invoke((ForegroundCall)this.lstCharacters.EndUpdate);

            AutosizeColumns();
            UpdateColumns();
            HideLoadTable();
        }

        // Autosize the columns which don't require custom sizing
        private void AutosizeColumns() {
            if(this.lstCharacters.InvokeRequired) {
                ForegroundCall fc = AutosizeColumns;
                this.lstCharacters.Invoke(fc);
                return;
            }

            // Show the character in a larger font than usual
            Font biggerFont = lstCharacters.Font != this.Font ? lstCharacters.Font : new Font(this.Font.Name, this.Font.Size * 4);

            // The code column is sized before the font grows, so it fits normal-size text. The
            // glyph column is sized after, so it fits the 4x font. A later search reuses the 4x
            // font, so the list goes back to the form's font first.
            lstCharacters.ResetFont();
            lstCharacters.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            lstCharacters.Font = biggerFont;
            lstCharacters.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            if(lstCharacters.Items.Count > 0) {
                // Makes the glyph column square by using the enlarged row height. With no rows it
                // keeps its earlier width.
                colCharacterGlyph.Width = lstCharacters.Items[0].Bounds.Height;
            }
        }

        // Resize the description column to fit in the other columns' space
        private void UpdateColumns() {
            if(this.lstCharacters.InvokeRequired) {
                ForegroundCall fc = UpdateColumns;
                this.lstCharacters.Invoke(fc);
                return;
            }

            // The description column takes whatever width is left. If the other columns are wider
            // than the list, this goes negative.
            int remainingSpace = this.lstCharacters.ClientRectangle.Width;
            foreach(ColumnHeader column in lstCharacters.Columns) {
                if(column != colCharacterDescription) {
                    remainingSpace -= column.Width;
                }
            }

            colCharacterDescription.Width = remainingSpace;
        }

        // Hide the loading message when finished
        private void HideLoadTable() {
            if(this.tabLoad.InvokeRequired) {
                ForegroundCall fc = HideLoadTable;
                this.tabLoad.Invoke(fc);
                return;
            }

            this.tabLoad.Visible = false;
            // Clearing this lets timSearch_Tick start a new search, so it must happen on the UI
            // thread after the list is filled.
            this.backgroundLoad = null;

            // If the search parameter has changed while we were searching, repeat the search!
            if((txtSearch.Font.Italic ? "" : txtSearch.Text) != this.backgroundSearch) {
                this.timSearch.Enabled = true;
            }
        }

        private delegate void ForegroundCall();
        private delegate void DelegateAddCharacterRow(Dictionary<String, String> data);
        private void UpdateProgress() {
            if(this.proLoad.InvokeRequired) {
                ForegroundCall fc = UpdateProgress;
                this.proLoad.Invoke(fc);
                return;
            }

            this.proLoad.Maximum = this.loadMaximum;
            this.proLoad.Value = this.loadValue;
        }

        // Update the on-screen list with the new item
        private void AddCharacterRow(Dictionary<String, String> data) {
            if(this.lstCharacters.InvokeRequired) {
                DelegateAddCharacterRow dac = AddCharacterRow;
                this.lstCharacters.Invoke(dac, data);
                return;
            }
            
            ListViewItem item = lstCharacters.Items.Add(data["codepoint"]);
            item.UseItemStyleForSubItems = false;
            item.SubItems.Add(data["character"]);
            item.SubItems.Add(data["category"]);
            item.SubItems.Add(data["description"]);
            // Rows inherit the 4x list font. Every column except the glyph is reset to the form
            // font.
            item.SubItems[0].Font = this.Font;
            item.SubItems[2].Font = this.Font;
            item.SubItems[3].Font = this.Font;
        }

        // Limit the character list by the searched search query
        private void FilterCharacterList() {
            this.loadMaximum = UnicodeData.Codepoint.Length;
            this.loadValue = 0;
            // The query is read from the snapshot, not from the textbox, so typing during the load
            // cannot change this pass.
            GenericQuery query = new GenericQuery(backgroundSearch);
            query.OptimiseFor(new List<String> {
                "codepoint",
                "character",
                "category",
                "description"
            });
            UpdateProgress();

            int i = 0;
            foreach(Dictionary<String, String> data in characters) {
                this.loadValue++;
                
                // An empty query matches every row without being evaluated.
                if(backgroundSearch.Length == 0 || query.Matches(data)) {
                    this.AddCharacterRow(data);
                }

                // Update the progress bar every 256 characters
                if(i++ % 256 == 0) {
                    UpdateProgress();
                }
            }
        }

        bool searchFocused = false;
        private void txtSearch_Enter(object sender, EventArgs e) {
            searchFocused = true;
            // Enter and Leave only set a flag. The timer acts on it after focus settles, so moving
            // between the textbox and a filter link neither flickers the hint nor hides the panel.
            timFocus.Enabled = true;
        }
        private void txtSearch_Leave(object sender, EventArgs e) {
            searchFocused = false;
            timFocus.Enabled = true;
        }

        private void lnkAddProperty_Enter(object sender, EventArgs e) {
            searchFocused = true;
            timFocus.Enabled = true;
        }
        private void lnkAddProperty_Leave(object sender, EventArgs e) {
            searchFocused = false;
            timFocus.Enabled = true;
        }

        private void txtSearch_TextChanged(object sender, EventArgs e) {
            this.timSearch.Enabled = false;
            // Turning the timer off and on restarts its 500 ms interval, so the search waits until
            // typing stops.
            this.timSearch.Enabled = true;
        }

        private void timSearch_Tick(object sender, EventArgs e) {
            timSearch.Enabled = false;

            if(backgroundLoad != null) {
                // Only one load runs at a time. HideLoadTable re-arms this timer if the text has
                // changed by the time the load finishes.
                return;
            }

            // Prevent infinite loop when searching is repeated until search remains unchanged
            if((txtSearch.Font.Italic ? "" : txtSearch.Text) == this.backgroundSearch) {
                return;
            }

            this.backgroundSearch = txtSearch.Font.Italic ? "" : txtSearch.Text;

            // Unhide the loading table
            tabLoad.Visible = true;

            // Remove all the list items
            lstCharacters.Items.Clear();

            // Filter and add back new items
            backgroundLoad = new Thread(BackgroundLoad);
            backgroundLoad.Start();
        }

        // Add an operation to the search criteria
        private void lnkAddProperty_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Appends the link text in lower case, e.g. "Category:" becomes "category:", separated
            // from earlier text by a single space.
            String search = txtSearch.Font.Italic ? "" : txtSearch.Text;
            if(!search.EndsWith(" ")) {
                search += " ";
            }
            search += ((LinkLabel)sender).Text.ToLower();
            txtSearch.Text = search;
            txtSearch.Focus();
            txtSearch.Select(txtSearch.Text.Length, 0);
        }

        private void timFocus_Tick(object sender, EventArgs e) {
            timFocus.Enabled = false;

            // Focus?
            //  It doesn't matter if there's a italic string in the search textbox when it's focussed
            if(searchFocused) {
                if(txtSearch.Font.Italic) {
                    // Swaps out the hint before anything is typed, so the hint never becomes part
                    // of the query.
                    txtSearch.Font = Font;
                    txtSearch.ForeColor = SystemColors.WindowText;
                    txtSearch.Text = "";
                }

                panSearch.Visible = true;
                return;
            }

            // No focus?
            //  We don't care about the search panel's focus, show the hint text instead of the search string
            if(txtSearch.Text == "") {
                txtSearch.Font = new Font(Font, FontStyle.Italic);
                txtSearch.ForeColor = SystemColors.GrayText;
                txtSearch.Text = "Search characters...";
            }

            // We also want to hid the search panel...
            panSearch.Visible = false;
        }

        private void lstCharacters_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl + C : Copy the selected items to the clipboard
            if(e.Modifiers == Keys.Control && e.KeyCode == Keys.C) {
                List<String> lines = new List<String>();
                foreach(ListViewItem item in this.lstCharacters.SelectedItems) {
                    StringBuilder line = new StringBuilder();
                    line.Append(item.SubItems[0].Text);
                    line.Append(", ");
                    // A lone surrogate row has no glyph, so its field and separator are left out,
                    // e.g. "U+0041, A, Lu, ..." but "U+D800, Cs, ...".
                    if(item.SubItems[1].Text != "") {
                        line.Append(item.SubItems[1].Text);
                        line.Append(", ");
                    }
                    line.Append(item.SubItems[2].Text);
                    line.Append(", ");
                    line.Append(item.SubItems[3].Text);
                    lines.Add(line.ToString());
                }
                Clipboard.SetText(System.String.Join("\n", lines.ToArray()), TextDataFormat.UnicodeText);
                return;
            }
        }

        // Ctrl + E: inline edit the query
        // Form's KeyPreview is on, so this handler sees keys before the focused control does.
        private void CharacterList_KeyDown(object sender, KeyEventArgs e) {
            // The Focused check keeps Ctrl+E from refocusing, and so resetting, the search box
            // while it already has focus.
            if(e.Modifiers == Keys.Control && e.KeyCode == Keys.E && !this.txtSearch.Focused) {
                this.txtSearch.Focus();
                return;
            }
        }
    }
}
