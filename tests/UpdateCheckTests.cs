/*
 * Tests UpdateCheck by writing feed XML to a temporary file, pointing filePath at it and calling
 * checkForUpdate. That call should return true only when a ClipboardFix root holds a parsable
 * version, and false for a missing file. showDialogue should return false when the feed version
 * equals this assembly's version, and also when no check has run.
 */
using System.IO;
using ClipboardFix;
using Xunit;

namespace ClipboardFix.Tests {
	public class UpdateCheckTests {
		/// <summary>
		/// A feed holding this assembly's own version is not newer, so no dialogue should show.
		/// </summary>
		static readonly string ThisVersion = typeof(UpdateCheck).Assembly.GetName().Version.ToString();

		// Points a new UpdateCheck at a feed file holding the given XML, and runs checkForUpdate.
		static UpdateCheck Check(string feed, out bool read) {
			string path = Path.GetTempFileName();
			File.WriteAllText(path, feed);
			UpdateCheck check = new UpdateCheck();
			check.filePath = path;
			read = check.checkForUpdate();
			// Deleting here is safe because checkForUpdate has already read the file.
			File.Delete(path);
			return check;
		}

		static string Feed(string version) {
			return "<ClipboardFix><version>" + version + "</version><url>http://127.0.0.1/</url></ClipboardFix>";
		}

		[Fact]
		public void CheckForUpdateReturnsWhetherAVersionWasRead() {
			bool read;
			Check(Feed("9.1.2.3"), out read);
			Assert.True(read);
			Check(Feed("not a version"), out read);
			Assert.False(read);
			Check("<Other><version>9.1.2.3</version></Other>", out read);
			Assert.False(read);
			UpdateCheck check = new UpdateCheck();
			// The default filePath is an https address, checked before it is replaced with a
			// missing local path.
			Assert.StartsWith("https://", check.filePath); // the default feed is fetched encrypted
			check.filePath = Path.Combine(Path.GetTempPath(), "no-such-feed.xml");
			Assert.False(check.checkForUpdate());
		}

		[Fact]
		public void ShowDialogueShowsNothingUnlessTheFeedIsNewer() {
			bool read;
			UpdateCheck check = Check(Feed(ThisVersion), out read);
			Assert.True(read);
			Assert.False(check.showDialogue());
			Assert.False(new UpdateCheck().showDialogue());
		}
	}
}
