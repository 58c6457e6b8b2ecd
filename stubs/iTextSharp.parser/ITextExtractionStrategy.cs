// Stands in for iTextSharp's iTextSharp.text.pdf.parser.ITextExtractionStrategy (absent from the
// served LGPL port): how a page's text is put together. Backed by PdfPig.
using UglyToad.PdfPig.Content;

namespace iTextSharp.text.pdf.parser
{
    public interface ITextExtractionStrategy
    {
        string GetResultantText(Page page);
    }
}
