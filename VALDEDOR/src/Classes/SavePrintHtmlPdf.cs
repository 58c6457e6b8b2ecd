using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using HtmlAgilityPack;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using TalviNex;

namespace VALDEDOR.Classes
{
    /// <summary>
    /// Saves booking pages (vouchers, itineraries, confirmations) as HTML files under the site's
    /// wwwroot ("~/PDF" is wwwroot/PDF) and makes the PDF of a saved page from its URL.
    /// </summary>
    public static class SavePrintHtmlPdf
    {
        private static string MapPath(string path, string fileName, string extension)
        {
            string folder = Path.Combine(ZentaVik.HostEnvironmentAccessor.AppHostEnvironment.ContentRootPath, "wwwroot",
                path.TrimStart('~', '/').Replace('\\', '/'));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName + extension);
        }

        /// <summary>
        /// Writes the html as {path}/{fileName}.html (UTF-8), replacing an earlier copy.
        /// </summary>
        public static void SaveToHtml(string html, string path, string fileName, bool isPrint, En_DocumentName documentName = En_DocumentName.Default)
        {
            File.WriteAllText(MapPath(path, fileName, ".html"), html ?? "", System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Loads the page at url and writes it as the PDF {path}/{fileName}.pdf;
        /// a non-zero orientation gives landscape pages.
        /// </summary>
        public static void HtmlToPdf_Dll(string url, string path, string fileName, int orientation = 0)
        {
            string html;
            using (var client = new HttpClient())
            {
                html = client.GetStringAsync(url).GetAwaiter().GetResult();
            }
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            foreach (var node in doc.DocumentNode.Descendants().Where(n => n.Name == "script" || n.Name == "style" || n.Name == "head").ToList())
            {
                node.Remove();
            }
            var body = doc.DocumentNode.SelectSingleNode("//body") ?? doc.DocumentNode;

            using (var stream = new FileStream(MapPath(path, fileName, ".pdf"), FileMode.Create))
            {
                var document = new Document(orientation == 0 ? PageSize.A4 : PageSize.A4.Rotate(), 20, 20, 20, 20);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                var worker = new HtmlWorker(document);
                worker.Parse(new StringReader(body.InnerHtml));
                document.Close();
            }
        }

        /// <summary>
        /// Loads the page at url and writes it as the PDF {path}/{fileName}.pdf.
        /// </summary>
        public static void HtmlToPdf(string url, string path, string fileName)
        {
            HtmlToPdf_Dll(url, path, fileName);
        }

        /// <summary>
        /// Takes the outer html of a parent element, removes the element with id divId from it and
        /// returns the parent's remaining inner html.
        /// </summary>
        public static string RemoveDivFromParentContent(string parentContent, string divId)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(parentContent);
            doc.GetElementbyId(divId)?.Remove();
            var parent = doc.DocumentNode.ChildNodes.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element);
            return parent != null ? parent.InnerHtml : doc.DocumentNode.InnerHtml;
        }
    }
}
