// Stands in for iTextSharp's PdfTextExtractor (absent from the served LGPL port): the text of one page
// of a document opened with the served port's PdfReader, read by PdfPig.

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            byte[] bytes;
            using (var ms = new MemoryStream())
            {
                var stamper = new PdfStamper(reader, ms);
                stamper.Writer.CloseStream = false;
                stamper.Close();
                bytes = ms.ToArray();
            }
            using (var document = UglyToad.PdfPig.PdfDocument.Open(bytes))
            {
                return strategy.GetResultantText(document.GetPage(pageNumber));
            }
        }
    }
}
