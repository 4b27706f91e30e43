/*
 * Builds searchable text from a raw .eml by keeping the original and appending each decoded base64
 * body and a quoted-printable-decoded copy, so a test can find text whichever encoding a part
 * used.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace EmailMarketting.Tests
{
    /// <summary>Reads the text of an .eml: base64 and quoted-printable parts decoded.</summary>
    public static class MailText
    {
        public static string Decode(string eml)
        {
            var sb = new StringBuilder(eml);
            foreach (Match m in Regex.Matches(eml, "Content-Transfer-Encoding: base64\r?\n(?:.+\r?\n)*\r?\n([A-Za-z0-9+/=\r\n]+)"))
                sb.Append(Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value.Replace("\r", "").Replace("\n", ""))));
            sb.Append(Regex.Replace(eml.Replace("=\r\n", "").Replace("=\n", ""), "(=[0-9A-F]{2})+", q =>
            {
                // Each =XX escape is three characters long, so a run such as =C3=A1 of length 6
                // becomes 2 bytes decoded together, which keeps multi-byte UTF-8 characters
                // intact.
                var bytes = new byte[q.Value.Length / 3];
                for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(q.Value.Substring(i * 3 + 1, 2), 16);
                return Encoding.UTF8.GetString(bytes);
            }));
            return sb.ToString();
        }
    }
}
