/*
 * Checks ListBoxSync's behaviour. A subclass hands messages straight to WndProc to confirm that
 * vertical-scroll and mouse-wheel messages each raise LSyncEvent once, with the list as sender,
 * and that other messages do not. MoveItem should swap an item with its neighbour for direction 0
 * (up) or 1 (down). It should leave the list unchanged at either edge, for index -1, and for any
 * other direction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClipboardFix;
using ClipboardFix.Win32;
using Xunit;

namespace ClipboardFix.Tests {
	public class ListBoxSyncTests {
		// Hands a message to the control's own WndProc, as the window system does.
		class SentList : ListBoxSync {
			public void Send(int msg) {
				// Reading Handle creates the window if it does not exist yet.
				Message m = Message.Create(Handle, msg, IntPtr.Zero, IntPtr.Zero);
				WndProc(ref m);
			}
		}

		static ListBoxSync List(params string[] items) {
			ListBoxSync list = new ListBoxSync();
			list.Items.AddRange(items);
			return list;
		}

		static string Order(ListBox list) {
			// Joins the items with commas, for example "A,C,B,D", so the order can be compared as
			// one string.
			return string.Join(",", list.Items.Cast<string>());
		}

		[Fact]
		public void ScrollAndWheelMessagesRaiseLSyncEventOnce() {
			using (SentList list = new SentList()) {
				list.Send((int)Msgs.WM_VSCROLL); // no handler yet: must not throw
				int raised = 0;
				list.LSyncEvent += (sender, e) => { Assert.Same(list, sender); raised++; };
				list.Send((int)Msgs.WM_VSCROLL);
				Assert.Equal(1, raised);
				list.Send((int)Msgs.WM_MOUSEWHEEL);
				Assert.Equal(2, raised);
				list.Send(0x000F); // WM_PAINT
				Assert.Equal(2, raised);
			}
		}

		[Fact]
		public void MoveItemMovesOneItemUpOrDown() {
			ListBoxSync list = List("A", "B", "C", "D");
			// C at index 2 moves up to index 1, giving A,C,B,D; then index 0 moves down, giving
			// C,A,B,D.
			list.MoveItem(0, 2);
			Assert.Equal("A,C,B,D", Order(list));
			list.MoveItem(1, 0);
			Assert.Equal("C,A,B,D", Order(list));
		}

		[Fact]
		public void MoveItemLeavesListAsItWasAtTheEdgesAndForBadArguments() {
			ListBoxSync list = List("A", "B", "C");
			// Covers, in order: up from the top, down from the bottom, a negative index, and the
			// unknown direction 2.
			list.MoveItem(0, 0);
			list.MoveItem(1, 2);
			list.MoveItem(1, -1);
			list.MoveItem(2, 1);
			Assert.Equal("A,B,C", Order(list));
		}
	}
}
