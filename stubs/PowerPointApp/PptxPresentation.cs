// Stands in for a presentation opened in the PowerPoint program (Presentation, Slides, Slide): reads the slides of
// a PowerPoint Open XML file (.pptx, a zip) in the order of ppt/presentation.xml. SaveAs with ppSaveAsHTML writes
// what PowerPoint's "save as web page" gives the importer: the page <name>.htm and beside it the folder
// <name>-Dateien (German PowerPoint, ImportConfig.FilesSuffix) with filelist.xml and one slideNNNN.htm per slide
// holding the slides' text as plain HTML (ASCII, other characters as &#N; since the importer reads it as UTF-7).
namespace PowerPoint
{
    using System;
    using System.Collections;
    using System.IO;
    using System.IO.Compression;
    using System.Text;
    using System.Xml;

    internal class PptxPresentation : Presentation
    {
        internal const string P = "http://schemas.openxmlformats.org/presentationml/2006/main";
        internal const string A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private const string R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string Rels = "http://schemas.openxmlformats.org/package/2006/relationships";

        private PptxSlides slides = new PptxSlides();

        public PptxPresentation(string fileName)
        {
            using (ZipArchive zip = new ZipArchive(new MemoryStream(File.ReadAllBytes(fileName))))
            {
                XmlDocument presentation = Load(zip, "ppt/presentation.xml");
                XmlDocument rels = Load(zip, "ppt/_rels/presentation.xml.rels");
                foreach (XmlElement slideId in presentation.GetElementsByTagName("sldId", P))
                {
                    foreach (XmlElement rel in rels.GetElementsByTagName("Relationship", Rels))
                    {
                        if (rel.GetAttribute("Id") == slideId.GetAttribute("id", R))
                        {
                            string target = rel.GetAttribute("Target");
                            target = target.StartsWith("/") ? target.Substring(1) : "ppt/" + target;
                            slides.List.Add(new PptxSlide(Load(zip, target), slides.List.Count + 1));
                        }
                    }
                }
            }
        }

        private static XmlDocument Load(ZipArchive zip, string entryName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (Stream stream = zip.GetEntry(entryName).Open())
            {
                doc.Load(stream);
            }
            return doc;
        }

        public Slides Slides { get { return slides; } }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, Office.MsoTriState EmbedTrueTypeFonts)
        {
            if (FileFormat != PpSaveAsFileType.ppSaveAsHTML)
            {
                throw new NotImplementedException("the PowerPoint stand-in saves as HTML only");
            }
            if (Path.DirectorySeparatorChar == '/')
            {
                FileName = FileName.Replace('\\', '/');  // the importer builds paths with '\'; Mono maps them for files but not for Directory.CreateDirectory
            }
            string folder = Path.ChangeExtension(FileName, null) + "-Dateien";
            string folderName = Path.GetFileName(folder);
            string pageName = folderName.Substring(0, folderName.Length - "-Dateien".Length) + ".htm";
            Directory.CreateDirectory(folder);
            StringBuilder page = new StringBuilder("<html><head><title>" + Html(pageName) + "</title></head><body>\r\n");
            StringBuilder fileList = new StringBuilder("<xml xmlns:o=\"urn:schemas-microsoft-com:office:office\">\r\n <o:MainFile HRef=\"../" + Html(pageName) + "\"/>\r\n");
            for (int i = 0; i < slides.List.Count; i++)
            {
                PptxSlide slide = (PptxSlide)slides.List[i];
                string slideFile = string.Format("slide{0:D4}.htm", i + 1);
                StringBuilder html = new StringBuilder("<html><head><title>" + Html(slide.Name) + "</title></head><body>\r\n");
                AppendText(html, slide.Shapes);
                html.Append("</body></html>\r\n");
                File.WriteAllText(Path.Combine(folder, slideFile), html.ToString(), Encoding.ASCII);
                page.Append("<p><a href=\"" + Html(folderName) + "/" + slideFile + "\">" + Html(slide.Name) + "</a></p>\r\n");
                fileList.Append(" <o:File HRef=\"" + slideFile + "\"/>\r\n");
            }
            fileList.Append(" <o:File HRef=\"filelist.xml\"/>\r\n</xml>\r\n");
            page.Append("</body></html>\r\n");
            File.WriteAllText(Path.Combine(folder, "filelist.xml"), fileList.ToString(), Encoding.ASCII);
            File.WriteAllText(FileName, page.ToString(), Encoding.ASCII);
        }

        private static void AppendText(StringBuilder html, Shapes shapes)
        {
            for (int i = 1; i <= shapes.Count; i++)
            {
                PptxShape shape = (PptxShape)shapes.Item(i);
                if (shape.Children != null)
                {
                    AppendText(html, shape.Children);
                    continue;
                }
                foreach (string line in shape.TextFrame.TextRange.Text.Split('\n'))
                {
                    if (line.Trim().Length > 0)
                    {
                        html.Append("<p>" + Html(line.TrimEnd('\r')) + "</p>\r\n");
                    }
                }
            }
        }

        private static string Html(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                int c = text[i];
                if (char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    c = char.ConvertToUtf32(text[i], text[i + 1]);
                    i++;
                }
                if (c < 128 && c != '&' && c != '<' && c != '>' && c != '"' && c != '+')
                {
                    result.Append((char)c);
                }
                else
                {
                    result.Append("&#" + c + ";");
                }
            }
            return result.ToString();
        }

        public void Close()
        {
        }
    }

    internal class PptxSlides : Slides
    {
        internal ArrayList List = new ArrayList();

        public int Count { get { return List.Count; } }

        public Slide Item(object index)
        {
            return (Slide)List[Convert.ToInt32(index) - 1];
        }
    }

    // A slide: its name (p:cSld/@name, else "Slide" and its number) and the shapes of p:spTree.
    internal class PptxSlide : Slide
    {
        private string name;
        private PptxShapes shapes;

        public PptxSlide(XmlDocument slide, int number)
        {
            XmlElement cSld = (XmlElement)slide.GetElementsByTagName("cSld", PptxPresentation.P)[0];
            name = cSld.GetAttribute("name");
            if (name.Length == 0)
            {
                name = "Slide" + number;
            }
            shapes = new PptxShapes((XmlElement)cSld.GetElementsByTagName("spTree", PptxPresentation.P)[0]);
        }

        public string Name { get { return name; } }
        public Shapes Shapes { get { return shapes; } }
    }
}
