/*
 * Checks ConvertFont, which takes text and a mode string and exposes the result in values. Unicode
 * to VNI and back must round-trip, and VNI must convert on to TCVN3. The one-argument constructor
 * keeps the text unchanged, and an unknown mode yields an empty string.
 */
using GalveDex;
using Xunit;

namespace EmailMarketting.Tests
{
    public class ConvertFontTests
    {
        [Fact]
        public void UnicodeToVniAndBack_VniToTcvn3_AndPlainConstructor()
        {
            string unicode = "Tiếng Việt có dấu: Đồng, ưu đãi";
            string vni = new ConvertFont(unicode, "UtoV").values;
            Assert.Equal("Tieáng Vieät", new ConvertFont("Tiếng Việt", "UtoV").values);
            Assert.Equal(unicode, new ConvertFont(vni, "VtoU").values);
            Assert.Equal("TiÕng ViÖt", new ConvertFont(new ConvertFont("Tiếng Việt", "UtoV").values, "VtoT").values);
            // TCVN3 gives an upper-case i or y with a tone the lower-case letter's code.
            Assert.Equal("Ý×ØÜÞþ", new ConvertFont(new ConvertFont("ÍÌỈĨỊỴ", "UtoV").values, "VtoT").values);
            Assert.Equal("giữ nguyên", new ConvertFont("giữ nguyên").values);
            Assert.Equal("", new ConvertFont("x", "khác").values);
        }
    }
}
