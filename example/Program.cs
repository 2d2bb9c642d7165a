/*
 * Runs an update check, reading the feed from the first argument when one is given, then shows a
 * window with two ListBoxSync lists and Up and Down buttons. Each list's LSyncEvent handler copies
 * its TopIndex to the other list, so the two scroll together. The buttons move the left list's
 * selected row and the row at the same index in the right list.
 */
using System;
using System.Windows.Forms;
using ClipboardFix;

namespace ClipboardFix.Example {
	// Two paired lists that scroll together, with Up and Down buttons; checks for an update first.
	static class Program {
		[STAThread]
		static void Main(string[] args) {
			UpdateCheck update = new UpdateCheck();
			if (args.Length > 0)
				update.filePath = args[0];
			// The dialogue is only offered when checkForUpdate reports that a feed version was
			// read.
			if (update.checkForUpdate())
				update.showDialogue();

			ListBoxSync left = new ListBoxSync { Left = 10, Top = 10, Width = 150, Height = 200 };
			ListBoxSync right = new ListBoxSync { Left = 170, Top = 10, Width = 150, Height = 200 };
			for (int i = 1; i <= 50; i++) {
				left.Items.Add("Item " + i);
				right.Items.Add("Detail " + i);
			}
			left.LSyncEvent += (sender, e) => right.TopIndex = left.TopIndex;
			right.LSyncEvent += (sender, e) => left.TopIndex = right.TopIndex;

			Button up = new Button { Text = "Up", Left = 10, Top = 220 };
			Button down = new Button { Text = "Down", Left = 100, Top = 220 };
			// Direction 0 moves a row up and 1 moves it down, as the MoveItem tests show.
			up.Click += (sender, e) => Move(0, left, right);
			down.Click += (sender, e) => Move(1, left, right);

			Form form = new Form { Text = "ListBoxSync example", Width = 350, Height = 300 };
			form.Controls.AddRange(new Control[] { left, right, up, down });
			Application.Run(form);
		}

		// Moves the left list's selected row in both lists, and keeps it selected.
		static void Move(int direction, ListBoxSync left, ListBoxSync right) {
			object selected = left.SelectedItem;
			int index = left.SelectedIndex;
			left.MoveItem(direction, index);
			right.MoveItem(direction, index);
			// The item is captured before the move and reselected by object, so the selection
			// follows the row to its new index.
			left.SelectedItem = selected;
		}
	}
}
