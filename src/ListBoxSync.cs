using System;
using System.Windows.Forms;
using ClipboardFix.Win32;

namespace ClipboardFix {
	/// <summary>
	/// Raises LSyncEvent after each vertical scroll or mouse-wheel message, so a handler can
	/// realign a paired list, and can move an item one place up or down.
	/// </summary>
	public class ListBoxSync : ListBox {
		public event ListBoxSyncHandler LSyncEvent;

		protected virtual void OnLSyncEvent(EventArgs e) {
			LSyncEvent?.Invoke(this, e);
		}

		protected override void WndProc(ref Message m) {
			switch ((Msgs)m.Msg) {
				case Msgs.WM_VSCROLL:
					// Let the ListBox process the message if it's a scroll request
					base.WndProc (ref m);
					// Raised after base processing, so handlers see the already scrolled position.
					OnLSyncEvent(new EventArgs());
					break;
				case Msgs.WM_MOUSEWHEEL:
					base.WndProc (ref m);
					OnLSyncEvent(new EventArgs());
					break;
				default:
					// Process all other Windows messages in the base form's WndProc method
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// direction 0 moves up and 1 moves down; any other value or a negative index does nothing.
		/// </summary>
		public void MoveItem(int direction, int selectedIndexNum) {
			// Checking selected item
			if (selectedIndexNum<0 || direction>1) 
				return ; // No selected item - nothing to do

			switch (direction) {
				case 0:
					// Move up
					if (selectedIndexNum > 0) {
						// Swaps by parking a copy at the end of the list and removing it again, so
						// Count is unchanged afterwards. With A,B,C and index 1, A goes to the
						// end, then back in at index 1, giving B,A,C.
						Items.Add(Items[selectedIndexNum-1]);
						Items.RemoveAt(selectedIndexNum-1);

						Items.Insert(selectedIndexNum, Items[Items.Count-1]);
						Items.RemoveAt(Items.Count-1);
					}
					break;
				case 1:
					// Move down
					if (selectedIndexNum < Items.Count-1) {
						Items.Add(Items[selectedIndexNum]);
						Items.RemoveAt(selectedIndexNum);

						Items.Insert(selectedIndexNum+1, Items[Items.Count-1]);
						Items.RemoveAt(Items.Count-1);
					}
					break;
			}

		}
	}

	public class UpdateCheck {
		System.Xml.XmlTextReader reader = null;
		System.Version newVersion;
		private bool safeToShowDialogue;
		private string url = "";
		// address of the update feed: an https (or http) address or a file path
		public string filePath = "https://updates.example/ClipboardFix/ClipboardFixUpdate.xml";

		// show update dialogue
		public bool showDialogue() {
			bool dialogueShown = false;
			//only allow dialogue when a proper version is found in ClipboardFixUpdate.XML
			if (this.safeToShowDialogue) {
				System.Version thisVersion;
				// Compared with the version read from the feed; the dialog appears only if that
				// one is higher.
				thisVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				if (thisVersion.CompareTo(newVersion) < 0) { //ClipboardFix is out of date
					string messageCaption = "Update notification";
					string message = ("There is a new version of ClipboardFix available (" + newVersion + ")! Would you like to go to the ClipboardFix download page?\n\nClipboardFix will not automatically warn you again for 1 day. For more information on this " +
						"notification, go to the Configuration window and click on the information text in the lower left-hand corner.");
					// A top-most owner keeps the message box above other windows.
					Form dummyForm = new Form();
					dummyForm.TopMost = true;
					DialogResult result = MessageBox.Show(dummyForm, message, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					dummyForm.Dispose();
					if (result == DialogResult.Yes) { 
						Uri downloadUri;
						// The link is opened only if it is an absolute http or https address.
						if (Uri.TryCreate(url, UriKind.Absolute, out downloadUri) &&
							(downloadUri.Scheme == Uri.UriSchemeHttp || downloadUri.Scheme == Uri.UriSchemeHttps)) {
							System.Diagnostics.Process.Start(downloadUri.AbsoluteUri);
						}
					}
					dialogueShown = true;
				}
			}
			return dialogueShown;
		}
				   
		//gets XML file from server, containing the most current version
		public bool checkForUpdate() {
			bool updated = false;	
			try {
				//check whether internet is connected or not
				try {
					// Any failure to fetch or parse is swallowed, so the method then returns
					// false.
					reader = new System.Xml.XmlTextReader(filePath); // HTTP request
					// No external entities or DTDs are resolved while reading the feed.
					reader.XmlResolver = null;
					reader.MoveToContent();		
					string thisName = "";
				
					// Parse the XML
					if ((reader.NodeType == System.Xml.XmlNodeType.Element) && (reader.Name == "ClipboardFix")) {
						while (reader.Read()) {
							if (reader.NodeType == System.Xml.XmlNodeType.Element) {
								thisName = reader.Name;
							} else if ((reader.NodeType == System.Xml.XmlNodeType.Text) && (reader.HasValue)) {
								switch (thisName) { 
									case "version":
										//alter new version number to most current in XML doc
										newVersion  = new System.Version(reader.Value);
										safeToShowDialogue = true;
										updated = true; //only returned if XML file is accessible from website
										break;
									case "url":
										//important that url is in proper format, otherwise user will be redirected to incorrect page
										this.url = reader.Value;
										break; 
								}
							}
						}
					}

				} catch (System.Exception) { }
			

			} finally {
				if (reader != null) { reader.Close(); }
			}
			return updated;					
		}
	}

	public delegate void ListBoxSyncHandler(object sender, EventArgs e);
}
