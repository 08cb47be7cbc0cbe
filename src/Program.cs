/*
 * Runs the CharacterList window as the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace Characters {
    static class Program {
        [STAThread]
        static void Main() {
            Application.Run(new CharacterList());
        }
    }
}
