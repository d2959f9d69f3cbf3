/*
 * Static debugging helpers. assert returns its condition and passes a failed check's description
 * to messageBox, which returns false without showing anything. The reverseMessageBox overloads
 * display a MessageBox and return true.
 */
using System.Windows;
using System.Windows.Threading;

namespace propertiesManagerWPF {
	class PMDebug {
		private static bool m_bTimerEnabled = true;
		
		public static bool isTimerEnabled() {
			return m_bTimerEnabled;
		}

		public static bool assert(bool bGood, string description) {
			if (! bGood)
                messageBox(description);

			return bGood;
		}

        public static bool messageBox(string message) {
			return false;
		}

        public static bool reverseMessageBox(string message) {
			System.Windows.MessageBox.Show(message);
			return true;
		}


        public static bool messageBox(string message, string title, MessageBoxButton button) {
			return false;
		}


        public static bool reverseMessageBox(string message, string title, MessageBoxButton button) {
			System.Windows.MessageBox.Show(message, title, button);
			return true;
		}
    }
}
