// Stands in for iTextSharp's SimpleTextExtractionStrategy (absent from the served LGPL port): the
// page's text in content order, one line per text line. Backed by PdfPig.
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp.text.pdf.parser
{
    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
        public string GetResultantText(Page page)
        {
            return ContentOrderTextExtractor.GetText(page);
        }
    }
}
