/*
 * Converts Vietnamese text from Unicode to VNI, from VNI to Unicode and from VNI to TCVN3, each by
 * a left-to-right scan through a chain of literal string comparisons. VNI writes a toned or
 * modified vowel as a base letter followed by a marker character. Both VNI readers therefore peek
 * one character ahead, and when that character is in a fixed marker set they translate the pair as
 * one unit. A character or pair with no match is copied through unchanged. The two-argument
 * constructor picks a converter by a short code and stores its result in values; the converters
 * keep no state and can also be called directly.
 */
using Microsoft.VisualBasic;
using System;

namespace GalveDex
{

	/// <summary>
	/// An instance holds a single string. None of the three converters reads or writes it, so they
	/// give the same result on any instance.
	/// </summary>
	public class ConvertFont
	{

		/// <summary>
		/// Backing store for values. Both constructors set it to an empty string first, so it is
		/// non-null after construction unless a null input is copied straight through.
		/// </summary>
		private string _values;
		/// <summary>
		/// Plain read/write wrapper over _values with no checks. Callers read the converted text
		/// here after using the two-argument constructor.
		/// </summary>
		public string values 
		{ 
			get { 
				return _values;
			}
			set { 
				_values = value;
			}
		}
		/// <summary>
		/// Leaves values empty, ready to be set through the property.
		/// </summary>
		public ConvertFont()
		{
			_values = "";
		}
		
		/// <summary>
		/// Dispatches on convertType by exact, case-sensitive comparison. Null or empty copies
		/// value as-is, "UtoV" runs UNICODEtoVNI, "VtoU" runs VNItoUNICODE and "VtoT" runs
		/// VNItoTCVN3. Any other code matches no branch, so values keeps the empty string assigned
		/// just before. For example, new ConvertFont("tôi", "UtoV").values is "toâi": t and i pass
		/// through and ô becomes "oâ".
		/// </summary>
		public ConvertFont(string value,string convertType = null)			
		{
			// Setting this before the branches means an unrecognised code ends with an empty
			// result instead of null.
			_values = "";
			if(string.IsNullOrEmpty(convertType)) {
				values = value;
			} else {
				if(convertType == "UtoV") {
					values = UNICODEtoVNI(value);
				} else {
					if(convertType == "VtoU") {
						values = VNItoUNICODE(value);
					} else {
						if(convertType == "VtoT") {
							values = VNItoTCVN3(value);
						}
					}
				}
			}
		}
		/// <summary>
		/// Translates VNI text into TCVN3 with the same scan as VNItoUNICODE. A letter followed by
		/// a marker character is read as a pair and looked up in the pair table; anything else is
		/// looked up alone. Each recognised pair becomes one output character, and an unrecognised
		/// pair is copied as both of its characters. Matching is case-sensitive, and each table is
		/// tried top to bottom, stopping at the first equal string.
		/// </summary>
		public string VNItoTCVN3(string vnstr) // Convert VNI to TCVN3
		{
			// _returnValue accumulates the output by concatenation. ea holds first the peeked
			// character, then the one- or two-character slice being translated, and finally its
			// replacement.
			string _returnValue = "", ea = "";
			// T marks whether the current position starts a base-plus-marker pair. It is cleared
			// at the top of each pass, so a pair decision never carries over to the next
			// character.
			bool T = false;
			// Strings.Len returns 0 for a null string, so a null input skips the loop and yields
			// an empty string instead of throwing.
			int iLen = Strings.Len(vnstr);
			// Strings.Mid positions count from 1, so the scan runs from 1 up to iLen inclusive.
			int i = 1;
			while (i <= iLen) {
				T = false;
				// Peeks only when a next character exists. At the last position T stays false, and
				// that character is translated alone.
				if ((i < Strings.Len(vnstr))) {
					ea = Strings.Mid(vnstr, i + 1, 1);
					// Marker set for the second half of a pair, in lower and upper case.
					// Membership alone decides pairing, whatever the first character is. So a
					// letter such as x followed by a marker is also consumed as a pair and, having
					// no entry in the table, is copied as-is.
					if((ea == "ù" | ea == "ø" | ea == "û" | ea == "õ" | ea == "ï" | ea == "ê" | ea == "é" | ea == "è" | ea == "ú" | ea == "ü" | ea == "ë" | ea == "â" | ea == "á" | ea == "à" | ea == "å" | ea == "ã" | ea == "ä" | ea == "Ù" | ea == "Ø" | ea == "Û" | ea == "Õ" | ea == "Ï" | ea == "Ê" | ea == "É" | ea == "È" | ea == "Ú" | ea == "Ü" | ea == "Ë" | ea == "Â" | ea == "Á" | ea == "À" | ea == "Å" | ea == "Ã" | ea == "Ä"))
					{
						T = true;
					}
				}
				if (T) {
					// Takes the base letter and its marker together. wEa keeps the original pair
					// for comparison while ea is overwritten with the replacement.
					ea = Strings.Mid(vnstr, i, 2);
					string wEa = ea;
				//==========Chữ thường==========
					if (wEa == "aù") {
						ea = "¸";
					} else if(wEa == "aø") {
						ea = "µ";
					} else if(wEa == "aû") {
						ea = "¶";
					} else if(wEa == "aõ") {
						ea = "·";
					} else if(wEa == "aï") {
						ea = "¹";
					} else if(wEa == "aâ") {
						ea = "©";
					} else if(wEa == "aá") {
						ea = "Ê";
					} else if(wEa == "aà") {
						ea = "Ç";
					} else if(wEa == "aå") {
						ea = "È";
					} else if(wEa == "aã") {
						ea = "É";
					} else if(wEa == "aä") {
						ea = "Ë"; 
					} else if(wEa == "aê") {
						ea = "¨";
					} else if(wEa == "aé") {
						ea = "¾";
					} else if(wEa == "aè") {
						ea = "»";
					} else if(wEa == "aú") {
						ea = "¼";
					} else if(wEa == "aü") {
						ea = "½";
					} else if(wEa == "aë") {
						ea = "Æ";
					} else if(wEa == "eù") {
						ea = "Ð";
					} else if(wEa == "eø") {
						ea = "Ì";
					} else if(wEa == "eû") {
						ea = "Î";
					} else if(wEa == "eõ") {
						ea = "Ï";
					} else if(wEa == "eï") {
						ea = "Ñ";
					} else if(wEa == "eâ") {
						ea = "ª";
					} else if(wEa == "eá") {
						ea = "Õ";
					} else if(wEa == "eà") {
						ea = "Ò";
					} else if(wEa == "eå") {
						ea = "Ó";
					} else if(wEa == "eã") {
						ea = "Ô";
					} else if(wEa == "eä") {
						ea = "Ö"; 
					} else if(wEa == "où") {
						ea = "ã";
					} else if(wEa == "oø") {
						ea = "ß";
					} else if(wEa == "oû") {
						ea = "á";
					} else if(wEa == "oõ") {
						ea = "â";
					} else if(wEa == "oï") {
						ea = "ä";
					} else if(wEa == "oâ") {
						ea = "«";
					} else if(wEa == "oá") {
						ea = "è";
					} else if(wEa == "oà") {
						ea = "å";
					} else if(wEa == "oå") {
						ea = "æ";
					} else if(wEa == "oã") {
						ea = "ç";
					} else if(wEa == "oä") {
						ea = "é";
					} else if(wEa == "ôù") {
						ea = "í";
					} else if(wEa == "ôø") {
						ea = "ê";
					} else if(wEa == "ôû") {
						ea = "ë";
					} else if(wEa == "ôõ") {
						ea = "ì";
					} else if(wEa == "ôï") {
						ea = "î"; 
					} else if(wEa == "uù") {
						ea = "ó";
					} else if(wEa == "uø") {
						ea = "ï";
					} else if(wEa == "uû") {
						ea = "ñ";
					} else if(wEa == "uõ") {
						ea = "ò";
					} else if(wEa == "uï") {
						ea = "ô";
					} else if(wEa == "öù") {
						ea = "ø";
					} else if(wEa == "öø") {
						ea = "õ";
					} else if(wEa == "öû") {
						ea = "ö";
					} else if(wEa == "öõ") {
						ea = "÷";
					} else if(wEa == "öï") {
						ea = "ù";
					} else if(wEa == "yù") {
						ea = "ý";
					} else if(wEa == "yø") {
						ea = "ú";
					} else if(wEa == "yû") {
						ea = "û";
					} else if(wEa == "yõ") {
						ea = "ü";
					//==========Chữ Hoa==========
					} else if(wEa == "AÙ") {
						ea = "¸";
					} else if(wEa == "AØ") {
						ea = "µ";
					} else if(wEa == "AÛ") {
						ea = "¶";
					} else if(wEa == "AÕ") {
						ea = "·";
					} else if(wEa == "AÏ") {
						ea = "¹";
					} else if(wEa == "AÊ") {
						ea = "¡";
					} else if(wEa == "AÉ") {
						ea = "¾";
					} else if(wEa == "AÈ") {
						ea = "»";
					} else if(wEa == "AÚ") {
						ea = "¼";
					} else if(wEa == "AÜ") {
						ea = "½";
					} else if(wEa == "AË") {
						ea = "Æ";
					} else if(wEa == "AÂ") {
						ea = "¢";
					} else if(wEa == "AÁ") {
						ea = "Ê";
					} else if(wEa == "AÀ") {
						ea = "Ç";
					} else if(wEa == "AÅ") {
						ea = "È";
					} else if(wEa == "AÃ") {
						ea = "É";
					} else if(wEa == "AÄ") {
						ea = "Ë";
					} else if(wEa == "EÙ") {
						ea = "Ð";
					} else if(wEa == "EØ") {
						ea = "Ì";
					} else if(wEa == "EÛ") {
						ea = "Î";
					} else if(wEa == "EÕ") {
						ea = "Ï";
					} else if(wEa == "EÏ") {
						ea = "Ñ";
					} else if(wEa == "EÂ") {
						ea = "£";
					} else if(wEa == "EÁ") {
						ea = "Õ";
					} else if(wEa == "EÀ") {
						ea = "Ò";
					} else if(wEa == "EÅ") {
						ea = "Ó";
					} else if(wEa == "EÃ") {
						ea = "Ô";
					} else if(wEa == "EÄ") {
						ea = "Ö";
					} else if(wEa == "OÙ") {
						ea = "ã";
					} else if(wEa == "OØ") {
						ea = "ß";
					} else if(wEa == "OÛ") {
						ea = "á";
					} else if(wEa == "OÕ") {
						ea = "â";
					} else if(wEa == "OÏ") {
						ea = "ä";
					} else if(wEa == "OÂ") {
						ea = "¤";
					} else if(wEa == "OÁ") {
						ea = "è";
					} else if(wEa == "OÀ") {
						ea = "å";
					} else if(wEa == "OÅ") {
						ea = "æ";
					} else if(wEa == "OÃ") {
						ea = "ç";
					} else if(wEa == "OÄ") {
						ea = "é";
					} else if(wEa == "ÔÙ") {
						ea = "í";
					} else if(wEa == "ÔØ") {
						ea = "ê";
					} else if(wEa == "ÔÛ") {
						ea = "ë";
					} else if(wEa == "ÔÕ") {
						ea = "ì";
					} else if(wEa == "ÔÏ") {
						ea = "î";
					} else if(wEa == "UÙ") {
						ea = "ó";
					} else if(wEa == "UØ") {
						ea = "ï";
					} else if(wEa == "UÛ") {
						ea = "ñ";
					} else if(wEa == "UÕ") {
						ea = "ò";
					} else if(wEa == "UÏ") {
						ea = "ô";
					} else if(wEa == "ÖÙ") {
						ea = "ø";
					} else if(wEa == "ÖØ") {
						ea = "õ";
					} else if(wEa == "ÖÛ") {
						ea = "ö";
					} else if(wEa == "ÖÕ") {
						ea = "÷";
					} else if(wEa == "ÖÏ") {
						ea = "ù";
					} else if(wEa == "YÙ") {
						ea = "ý";
					} else if(wEa == "YØ") {
						ea = "ú";
					} else if(wEa == "YÛ") {
						ea = "û";
					} else if(wEa == "YÕ") {
						ea = "ü";
					}
				} else {
					// Single-character path: the VNI characters that stand alone, the ones
					// VNItoUNICODE turns into ơ, ư, đ and the i and ỵ forms, get their TCVN3
					// replacements here. Some entries return the character unchanged.
					ea = Strings.Mid(vnstr, i, 1);
					string eaRe = ea;
					if (eaRe == "ô") {
						ea = "¬"; // Chữ thường
					} else if(eaRe == "i") {
						ea = "i";
					} else if(eaRe == "í") {
						ea = "Ý";
					} else if(eaRe == "ì") {
						ea = "×";
					} else if(eaRe == "æ") {
						ea = "Ø";
					} else if(eaRe == "ó") {
						ea = "Ü";
					} else if(eaRe == "ò") {
						ea = "Þ";
					} else if(eaRe == "ö") {
						ea = "\u00AD";
					} else if(eaRe == "î") {
						ea = "þ";
					} else if(eaRe == "ñ") {
						ea = "®";
					} else if(eaRe == "A") {
						ea = "A";
					} else if (eaRe == "Ô") {
						ea = "¥"; // Chữ hoa
					} else if(eaRe == "I") {
						ea = "I";
					} else if(eaRe == "Í") {
						ea = "Ý";
					} else if(eaRe == "Ì") {
						ea = "×";
					} else if(eaRe == "Ý") {
						ea = "Ø";
					} else if(eaRe == "Æ") {
						ea = "Ø";
					} else if(eaRe == "Ó") {
						ea = "Ü";
					} else if(eaRe == "Ò") {
						ea = "Þ";
					} else if(eaRe == "U") {
						ea = "U";
					} else if(eaRe == "Ö") {
						ea = "¦";
					} else if(eaRe == "Y") {
						ea = "Y";
					} else if(eaRe == "Î") {
						ea = "þ";
					} else if(eaRe == "Ñ") {
						ea = "§";
					}
				}
				// Appends the replacement, or the untouched one- or two-character slice when no
				// branch matched.
				_returnValue = _returnValue + ea;
				// A pair consumed two input characters, so the index skips the marker here before
				// the normal step below. Example: for "aù" starting at i = 1, i ends at 3.
				if (T) {
					i++;
				}
				i++;
			}
			// Empty or null input reaches here with nothing appended and returns an empty string.
			return _returnValue;
		}

		/// <summary>
		/// Converts VNI text to Unicode precomposed letters. Example "toâi": at i = 1 the next
		/// character o is not a marker, so t is copied. At i = 2 the next character â is a marker,
		/// so "oâ" becomes ô and i jumps to 4. At i = 4 there is no next character, so i is copied
		/// alone, giving "tôi". A null input yields "" because Strings.Len gives 0.
		/// </summary>
		public string VNItoUNICODE(string vnstr) 
		{
			string _returnValue = "", ea = "";
			bool T = false;
			int iLen = Strings.Len(vnstr);
			int i = 1;
			// Same loop shape as VNItoTCVN3: on each pass, T decides between a two-character and a
			// one-character slice.
			while (i <= iLen) {
				T = false;
				// The last character is never the start of a pair, because there is nothing after
				// it to peek at.
				if ((i < Strings.Len(vnstr))) {
					ea = Strings.Mid(vnstr, i + 1, 1);
					// This marker set is identical to the one in VNItoTCVN3, so both converters
					// split a given VNI string into the same pairs and singles.
					if(ea == "ù" | ea == "ø" | ea == "û" | ea == "õ" | ea == "ï" | ea == "ê" | ea == "é" | ea == "è" | ea == "ú" | ea == "ü" | ea == "ë" | ea == "â" | ea == "á" | ea == "à" | ea == "å" | ea == "ã" | ea == "ä" | ea == "Ù" | ea == "Ø" | ea == "Û" | ea == "Õ" | ea == "Ï" | ea == "Ê" | ea == "É" | ea == "È" | ea == "Ú" | ea == "Ü" | ea == "Ë" | ea == "Â" | ea == "Á" | ea == "À" | ea == "Å" | ea == "Ã" | ea == "Ä")
					{
						T = true;
					}
				
				}
				if (T) {
					// Reads the base letter and marker as one slice. wEa keeps the original pair
					// while ea is replaced.
					ea = Strings.Mid(vnstr, i, 2);
					string wEa = ea;
				
					if(wEa == "aù") {
						ea = "á";
					} else if(wEa == "aø") {
						ea = "à";
					} else if(wEa == "aû") {
						ea = "ả";
					} else if(wEa == "aõ") {
						ea = "ã";
					} else if(wEa == "aï") {
						ea = "ạ";
					} else if(wEa == "aâ") {
						// The same marker means different things after different bases: â after a
						// gives â, but after o it gives ô. That is why the whole pair is compared
						// rather than the marker alone.
						ea = "â";
					} else if(wEa == "aá") {
						ea = "ấ";
					} else if(wEa == "aà") {
						ea = "ầ";
					} else if(wEa == "aå") {
						ea = "ẩ";
					} else if(wEa == "aã") {
						ea = "ẫ";
					} else if(wEa == "aä") {
						ea = "ậ"; 
					} else if(wEa == "aê") {
						ea = "ă";
					} else if(wEa == "aé") {
						ea = "ắ";
					} else if(wEa == "aè") {
						ea = "ằ";
					} else if(wEa == "aú") {
						ea = "ẳ";
					} else if(wEa == "aü") {
						ea = "ẵ";
					} else if(wEa == "aë") {
						ea = "ặ";
					} else if(wEa == "eù") {
						ea = "é";
					} else if(wEa == "eø") {
						ea = "è";
					} else if(wEa == "eû") {
						ea = "ẻ";
					} else if(wEa == "eõ") {
						ea = "ẽ";
					} else if(wEa == "eï") {
						ea = "ẹ";
					} else if(wEa == "eâ") {
						ea = "ê";
					} else if(wEa == "eá") {
						ea = "ế";
					} else if(wEa == "eà") {
						ea = "ề";
					} else if(wEa == "eå") {
						ea = "ể";
					} else if(wEa == "eã") {
						ea = "ễ";
					} else if(wEa == "eä") {
						ea = "ệ"; 
					} else if(wEa == "où") {
						ea = "ó";
					} else if(wEa == "oø") {
						ea = "ò";
					} else if(wEa == "oû") {
						ea = "ỏ";
					} else if(wEa == "oõ") {
						ea = "õ";
					} else if(wEa == "oï") {
						ea = "ọ";
					} else if(wEa == "oâ") {
						ea = "ô";
					} else if(wEa == "oá") {
						ea = "ố";
					} else if(wEa == "oà") {
						ea = "ồ";
					} else if(wEa == "oå") {
						ea = "ổ";
					} else if(wEa == "oã") {
						ea = "ỗ";
					} else if(wEa == "oä") {
						ea = "ộ";
					} else if(wEa == "ôù") {
						ea = "ớ";
					} else if(wEa == "ôø") {
						ea = "ờ";
					} else if(wEa == "ôû") {
						ea = "ở";
					} else if(wEa == "ôõ") {
						ea = "ỡ";
					} else if(wEa == "ôï") {
						ea = "ợ"; 
					} else if(wEa == "uù") {
						ea = "ú";
					} else if(wEa == "uø") {
						ea = "ù";
					} else if(wEa == "uû") {
						ea = "ủ";
					} else if(wEa == "uõ") {
						ea = "ũ";
					} else if(wEa == "uï") {
						ea = "ụ";
					} else if(wEa == "öù") {
						ea = "ứ";
					} else if(wEa == "öø") {
						ea = "ừ";
					} else if(wEa == "öû") {
						ea = "ử";
					} else if(wEa == "öõ") {
						ea = "ữ";
					} else if(wEa == "öï") {
						ea = "ự";
					} else if(wEa == "yù") {
						ea = "ý";
					} else if(wEa == "yø") {
						ea = "ỳ";
					} else if(wEa == "yû") {
						ea = "ỷ";
					} else if(wEa == "yõ") {
						ea = "ỹ";
					} else if(wEa == "AÙ") {
						ea = "Á";
					} else if(wEa == "AØ") {
						ea = "À";
					} else if(wEa == "AÛ") {
						ea = "Ả";
					} else if(wEa == "AÕ") {
						ea = "Ã";
					} else if(wEa == "AÏ") {
						ea = "Ạ";
					} else if(wEa == "AÊ") {
						ea = "Ă";
					} else if(wEa == "AÉ") {
						ea = "Ắ";
					} else if(wEa == "AÈ") {
						ea = "Ằ";
					} else if(wEa == "AÚ") {
						ea = "Ẳ";
					} else if(wEa == "AÜ") {
						ea = "Ẵ";
					} else if(wEa == "AË") {
						ea = "Ặ";
					} else if(wEa == "AÂ") {
						ea = "Â";
					} else if(wEa == "AÁ") {
						ea = "Ấ";
					} else if(wEa == "AÀ") {
						ea = "Ầ";
					} else if(wEa == "AÅ") {
						ea = "Ẩ";
					} else if(wEa == "AÃ") {
						ea = "Ẫ";
					} else if(wEa == "AÄ") {
						ea = "Ậ";
					} else if(wEa == "EÙ") {
						ea = "É";
					} else if(wEa == "EØ") {
						ea = "È";
					} else if(wEa == "EÛ") {
						ea = "Ẻ";
					} else if(wEa == "EÕ") {
						ea = "Ẽ";
					} else if(wEa == "EÏ") {
						ea = "Ẹ";
					} else if(wEa == "EÂ") {
						ea = "Ê";
					} else if(wEa == "EÁ") {
						ea = "Ế";
					} else if(wEa == "EÀ") {
						ea = "Ề";
					} else if(wEa == "EÅ") {
						ea = "Ể";
					} else if(wEa == "EÃ") {
						ea = "Ễ";
					} else if(wEa == "EÄ") {
						ea = "Ệ";
					} else if(wEa == "OÙ") {
						ea = "Ó";
					} else if(wEa == "OØ") {
						ea = "Ò";
					} else if(wEa == "OÛ") {
						ea = "Ỏ";
					} else if(wEa == "OÕ") {
						ea = "Õ";
					} else if(wEa == "OÏ") {
						ea = "Ọ";
					} else if(wEa == "OÂ") {
						ea = "Ô";
					} else if(wEa == "OÁ") {
						ea = "Ố";
					} else if(wEa == "OÀ") {
						ea = "Ồ";
					} else if(wEa == "OÅ") {
						ea = "Ổ";
					} else if(wEa == "OÃ") {
						ea = "Ỗ";
					} else if(wEa == "OÄ") {
						ea = "Ộ";
					} else if(wEa == "ÔÙ") {
						ea = "Ớ";
					} else if(wEa == "ÔØ") {
						ea = "Ờ";
					} else if(wEa == "ÔÛ") {
						ea = "Ở";
					} else if(wEa == "ÔÕ") {
						ea = "Ỡ";
					} else if(wEa == "ÔÏ") {
						ea = "Ợ";
					} else if(wEa == "UÙ") {
						ea = "Ú";
					} else if(wEa == "UØ") {
						ea = "Ù";
					} else if(wEa == "UÛ") {
						ea = "Ủ";
					} else if(wEa == "UÕ") {
						ea = "Ũ";
					} else if(wEa == "UÏ") {
						ea = "Ụ";
					} else if(wEa == "ÖÙ") {
						ea = "Ứ";
					} else if(wEa == "ÖØ") {
						ea = "Ừ";
					} else if(wEa == "ÖÛ") {
						ea = "Ử";
					} else if(wEa == "ÖÕ") {
						ea = "Ữ";
					} else if(wEa == "ÖÏ") {
						ea = "Ự";
					} else if(wEa == "YÙ") {
						ea = "Ý";
					} else if(wEa == "YØ") {
						ea = "Ỳ";
					} else if(wEa == "YÛ") {
						ea = "Ỷ";
					} else if(wEa == "YÕ") {
						ea = "Ỹ";
					}
				} else {
					// Letters that VNI writes as one character are translated here, such as ô for
					// ơ, ö for ư and ñ for đ; í and ì are kept as they are.
					ea = Strings.Mid(vnstr, i, 1);
					string eaRe = ea;
					if (eaRe == "ô") {
						ea = "ơ"; // Chữ thường
					} else if(eaRe == "í") {
						ea = "í";
					} else if(eaRe == "ì") {
						ea = "ì";
					} else if(eaRe == "æ") {
						ea = "ỉ";
					} else if(eaRe == "ó") {
						ea = "ĩ";
					} else if(eaRe == "ò") {
						ea = "ị";
					} else if(eaRe == "ö") {
						ea = "ư";
					} else if(eaRe == "î") {
						ea = "ỵ";
					} else if(eaRe == "ñ") {
						ea = "đ";
					} else if (eaRe == "Ô") {
						ea = "Ơ"; // Chữ hoa
					} else if(eaRe == "Í") {
						ea = "Í";
					} else if(eaRe == "Ì") {
						ea = "Ì";
					} else if(eaRe == "Æ") {
						ea = "Ỉ";
					} else if(eaRe == "Ó") {
						ea = "Ĩ";
					} else if(eaRe == "Ò") {
						ea = "Ị";
					} else if(eaRe == "Ö") {
						ea = "Ư";
					} else if(eaRe == "Î") {
						ea = "Ỵ";
					} else if(eaRe == "Ñ") {
						ea = "Đ";
					}		
				}
				// Appends the translation, or the raw slice if nothing matched, so digits, spaces
				// and punctuation pass through unchanged.
				_returnValue += ea;
				// Skips the marker of a consumed pair. Together with the i++ below, this moves two
				// positions.
				if (T) {
					i++;
				}
				i++;
			}
			// Empty or null input returns an empty string, since the loop never runs.
			return _returnValue;
		}

		/// <summary>
		/// Converts Unicode text to VNI one input character at a time, with no look-ahead. Each
		/// precomposed toned or modified vowel becomes its base letter plus a marker, so the output
		/// can be longer than the input. Example "Đà": Đ becomes Ñ and à becomes "aø", giving the
		/// three-character "Ñaø". Letters VNI writes as a single character, such as ơ, ư, đ and the
		/// i forms, map to one character. Anything unmatched is copied through.
		/// </summary>
		public string UNICODEtoVNI(string vnstr)
		{
			string _returnValue = "", ea = "";
			int iLen = Strings.Len(vnstr);
			// A plain for loop is enough here because each input character is handled on its own
			// and no position is ever skipped.
			for (int i = 1; i <= iLen; i++) {
				// Each step takes one UTF-16 code unit. A base letter followed by a separate
				// combining accent is therefore seen as two characters and copied unchanged,
				// because the table only lists precomposed letters.
				ea = Strings.Mid(vnstr, i, 1);
				string eaReplace = ea;
			// ======================= Chữ thường ======================
				if(eaReplace == "a") {
					ea = "a";
				} else if(eaReplace == "á") {
					ea = "aù";
				} else if(eaReplace == "à") {
					ea = "aø";
				} else if(eaReplace == "ả") {
					ea = "aû";
				} else if(eaReplace == "ã") {
					ea = "aõ";
				} else if(eaReplace == "ạ") {
					ea = "aï";
				} else if(eaReplace == "ă") {
					ea = "aê";
				} else if(eaReplace == "ắ") {
					ea = "aé";
				} else if(eaReplace == "ằ") {
					ea = "aè";
				} else if(eaReplace == "ẳ") {
					ea = "aú";
				} else if(eaReplace == "ẵ") {
					ea = "aü";
				} else if(eaReplace == "ặ") {
					ea = "aë";
				} else if(eaReplace == "â") {
					ea = "aâ";
				} else if(eaReplace == "ấ") {
					ea = "aá";
				} else if(eaReplace == "ầ") {
					ea = "aà";
				} else if(eaReplace == "ẩ") {
					ea = "aå";
				} else if(eaReplace == "ẫ") {
					ea = "aã";
				} else if(eaReplace == "ậ") {
					ea = "aä"; 
				} else if(eaReplace == "e") {
					ea = "e";
				} else if(eaReplace == "é") {
					ea = "eù";
				} else if(eaReplace == "è") {
					ea = "eø";
				} else if(eaReplace == "ẻ") {
					ea = "eû";
				} else if(eaReplace == "ẽ") {
					ea = "eõ";
				} else if(eaReplace == "ẹ") {
					ea = "eï";
				} else if(eaReplace == "ê") {
					ea = "eâ";
				} else if(eaReplace == "ế") {
					ea = "eá";
				} else if(eaReplace == "ề") {
					ea = "eà";
				} else if(eaReplace == "ể") {
					ea = "eå";
				} else if(eaReplace == "ễ") {
					ea = "eã";
				} else if(eaReplace == "ệ") {
					ea = "eä"; 
				} else if(eaReplace == "o") {
					ea = "o";
				} else if(eaReplace == "ó") {
					ea = "où";
				} else if(eaReplace == "ò") {
					ea = "oø";
				} else if(eaReplace == "ỏ") {
					ea = "oû";
				} else if(eaReplace == "õ") {
					ea = "oõ";
				} else if(eaReplace == "ọ") {
					ea = "oï";
				} else if(eaReplace == "ô") {
					ea = "oâ";
				} else if(eaReplace == "ố") {
					ea = "oá";
				} else if(eaReplace == "ồ") {
					ea = "oà";
				} else if(eaReplace == "ổ") {
					ea = "oå";
				} else if(eaReplace == "ỗ") {
					ea = "oã";
				} else if(eaReplace == "ộ") {
					ea = "oä";
				} else if(eaReplace == "ơ") {
					// ơ becomes the single VNI character ô, not a pair. Its tone forms below add a
					// marker after it; for example, ớ becomes "ôù".
					ea = "ô";
				} else if(eaReplace == "ớ") {
					ea = "ôù";
				} else if(eaReplace == "ờ") {
					ea = "ôø";
				} else if(eaReplace == "ở") {
					ea = "ôû";
				} else if(eaReplace == "ỡ") {
					ea = "ôõ";
				} else if(eaReplace == "ợ") {
					ea = "ôï"; 
				} else if(eaReplace == "i") {
					ea = "i";
				} else if(eaReplace == "í") {
					ea = "í";
				} else if(eaReplace == "ì") {
					ea = "ì";
				} else if(eaReplace == "ỉ") {
					ea = "æ";
				} else if(eaReplace == "ĩ") {
					ea = "ó";
				} else if(eaReplace == "ị") {
					ea = "ò";
				} else if(eaReplace == "u") {
					ea = "u";
				} else if(eaReplace == "ú") {
					ea = "uù";
				} else if(eaReplace == "ù") {
					ea = "uø";
				} else if(eaReplace == "ủ") {
					ea = "uû";
				} else if(eaReplace == "ũ") {
					ea = "uõ";
				} else if(eaReplace == "ụ") {
					ea = "uï";
				} else if(eaReplace == "ư") {
					ea = "ö";
				} else if(eaReplace == "ứ") {
					ea = "öù";
				} else if(eaReplace == "ừ") {
					ea = "öø";
				} else if(eaReplace == "ử") {
					ea = "öû";
				} else if(eaReplace == "ữ") {
					ea = "öõ";
				} else if(eaReplace == "ự") {
					ea = "öï";
				} else if(eaReplace == "y") {
					ea = "y";
				} else if(eaReplace == "ý") {
					ea = "yù";
				} else if(eaReplace == "ỳ") {
					ea = "yø";
				} else if(eaReplace == "ỷ") {
					ea = "yû";
				} else if(eaReplace == "ỹ") {
					ea = "yõ";
				} else if(eaReplace == "ỵ") {
					// ỵ has its own single VNI character instead of y plus a marker, unlike the
					// other y forms above.
					ea = "î";
				} else if(eaReplace == "đ") {
					ea = "ñ";
				// ======================= Chữ hoa ======================
				} else if(eaReplace == "A") {
					ea = "A";
				} else if(eaReplace == "Á") {
					ea = "AÙ";
				} else if(eaReplace == "À") {
					ea = "AØ";
				} else if(eaReplace == "Ả") {
					ea = "AÛ";
				} else if(eaReplace == "Ã") {
					ea = "AÕ";
				} else if(eaReplace == "Ạ") {
					ea = "AÏ";
				} else if(eaReplace == "Ă") {
					ea = "AÊ";
				} else if(eaReplace == "Ắ") {
					ea = "AÉ";
				} else if(eaReplace == "Ằ") {
					ea = "AÈ";
				} else if(eaReplace == "Ẳ") {
					ea = "AÚ";
				} else if(eaReplace == "Ẵ") {
					ea = "AÜ";
				} else if(eaReplace == "Ặ") {
					ea = "AË";
				} else if(eaReplace == "Â") {
					ea = "AÂ";
				} else if(eaReplace == "Ấ") {
					ea = "AÁ";
				} else if(eaReplace == "Ầ") {
					ea = "AÀ";
				} else if(eaReplace == "Ẩ") {
					ea = "AÅ";
				} else if(eaReplace == "Ẫ") {
					ea = "AÃ";
				} else if(eaReplace == "Ậ") {
					ea = "AÄ"; 
				} else if(eaReplace == "E") {
					ea = "E";
				} else if(eaReplace == "É") {
					ea = "EÙ";
				} else if(eaReplace == "È") {
					ea = "EØ";
				} else if(eaReplace == "Ẻ") {
					ea = "EÛ";
				} else if(eaReplace == "Ẽ") {
					ea = "EÕ";
				} else if(eaReplace == "Ẹ") {
					ea = "EÏ";
				} else if(eaReplace == "Ê") {
					ea = "EÂ";
				} else if(eaReplace == "Ế") {
					ea = "EÁ";
				} else if(eaReplace == "Ề") {
					ea = "EÀ";
				} else if(eaReplace == "Ể") {
					ea = "EÅ";
				} else if(eaReplace == "Ễ") {
					ea = "EÃ";
				} else if(eaReplace == "Ệ") {
					ea = "EÄ"; 
				} else if(eaReplace == "O") {
					ea = "O";
				} else if(eaReplace == "Ó") {
					ea = "OÙ";
				} else if(eaReplace == "Ò") {
					ea = "OØ";
				} else if(eaReplace == "Ỏ") {
					ea = "OÛ";
				} else if(eaReplace == "Õ") {
					ea = "OÕ";
				} else if(eaReplace == "Ọ") {
					ea = "OÏ";
				} else if(eaReplace == "Ô") {
					ea = "OÂ";
				} else if(eaReplace == "Ố") {
					ea = "OÁ";
				} else if(eaReplace == "Ồ") {
					ea = "OÀ";
				} else if(eaReplace == "Ổ") {
					ea = "OÅ";
				} else if(eaReplace == "Ỗ") {
					ea = "OÃ";
				} else if(eaReplace == "Ộ") {
					ea = "OÄ";
				} else if(eaReplace == "Ơ") {
					ea = "Ô";
				} else if(eaReplace == "Ớ") {
					ea = "ÔÙ";
				} else if(eaReplace == "Ờ") {
					ea = "ÔØ";
				} else if(eaReplace == "Ở") {
					ea = "ÔÛ";
				} else if(eaReplace == "Ỡ") {
					ea = "ÔÕ";
				} else if(eaReplace == "Ợ") {
					ea = "ÔÏ";
				} else if(eaReplace == "I") {
					ea = "I";
				} else if(eaReplace == "Í") {
					ea = "Í";
				} else if(eaReplace == "Ì") {
					ea = "Ì";
				} else if(eaReplace == "Ỉ") {
					ea = "Æ";
				} else if(eaReplace == "Ĩ") {
					ea = "Ó";
				} else if(eaReplace == "Ị") {
					ea = "Ò";
				} else if(eaReplace == "U") {
					ea = "U";
				} else if(eaReplace == "Ú") {
					ea = "UÙ";
				} else if(eaReplace == "Ù") {
					ea = "UØ";
				} else if(eaReplace == "Ủ") {
					ea = "UÛ";
				} else if(eaReplace == "Ũ") {
					ea = "UÕ";
				} else if(eaReplace == "Ụ") {
					ea = "UÏ";
				} else if(eaReplace == "Ư") {
					ea = "Ö";
				} else if(eaReplace == "Ứ") {
					ea = "ÖÙ";
				} else if(eaReplace == "Ừ") {
					ea = "ÖØ";
				} else if(eaReplace == "Ử") {
					ea = "ÖÛ";
				} else if(eaReplace == "Ữ") {
					ea = "ÖÕ";
				} else if(eaReplace == "Ự") {
					ea = "ÖÏ";
				} else if(eaReplace == "Y") {
					ea = "Y";
				} else if(eaReplace == "Ý") {
					ea = "YÙ";
				} else if(eaReplace == "Ỳ") {
					ea = "YØ";
				} else if(eaReplace == "Ỷ") {
					ea = "YÛ";
				} else if(eaReplace == "Ỹ") {
					ea = "YÕ";
				} else if(eaReplace == "Ỵ") {
					ea = "Î";
				} else if(eaReplace == "Đ") {
					ea = "Ñ";
				}
				// Each pass appends one or two characters, depending on the branch matched, or the
				// original character when none matched.
				_returnValue += ea;
			}
			// Empty or null input gives an empty string, since the loop runs zero times.
			return _returnValue;
		}
	}
}
