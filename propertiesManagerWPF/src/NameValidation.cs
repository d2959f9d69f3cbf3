/*
 * Rejects a proposed name when any visible element on a 3DCC page of the current sheet already
 * carries it. Any exception raised during the scan becomes a failed result whose message includes
 * the exception text.
 */
using System.Globalization;
using System.Windows.Controls;

namespace propertiesManagerWPF {
	class NameValidation : ValidationRule {

		public NameValidation () {
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			try {
				foreach (PMElementNode node in propertyManagerWPFAppData.Instance.CurrentSheet.placementChildList.Values) {
					if (node is PMPage3DCC) {
						foreach (PMElementNode childNode in node.placementChildList.Values) {
							// string.Equals(object) matches only when value is a string with
							// exactly the same characters, compared case-sensitively.
							if (childNode is PMVisibleElement && (childNode as PMVisibleElement).name.Equals(value)) {
                                return new ValidationResult(false, "Name Already Exists");
							}

						}

					}
				}

				return new ValidationResult(true, null);
			}
			catch (System.Exception ex) {
                return new ValidationResult(false, "Illegal characters or " + ex.Message);
			}
		}
	}
}
