/*
 * Holds import settings and XML fragments as static state shared across the importer, and builds
 * the opening part of an insert request from them. BuildInsertXml reads fixed slots of Props, the
 * FileNames keys and the caller's content to produce an InsertDefaultProps element. As a side
 * effect it rewrites InsertDataEnd so the closing text matches any wrapper element it opened, so
 * callers should read InsertDataEnd only after calling it.
 */
namespace DalbeLia.Importer
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;

    public class ImportConfig
    {
        /// <summary>
        /// One configurable output element: whether it is emitted, its tag name and the value
        /// written inside it. Array slots never assigned through the constructor hold the default
        /// struct, with every flag false and both strings null, which differs from the
        /// constructor's defaults.
        /// </summary>
        public struct XmlProperty
        {
            public bool IsChecked;

            public bool IsRequired;

            public string TagName;

            public bool IsEscaped;

            public string Value;

            public bool IsIncluded;

            /// <summary>
            /// Only IsChecked comes from the argument; the rest start as required, escaped and
            /// included, with an empty tag and value.
            /// </summary>
            public XmlProperty(bool Checked)
            {
                IsChecked = Checked;
                IsRequired = true;
                TagName = "";
                IsEscaped = true;
                Value = "";
                IsIncluded = true;
            }
        }

        /// <summary>
        /// Fixed capacity of 20, with PropCount giving how many slots are in use. BuildInsertXml
        /// gives slot 2 the file name, slot 3 the extension, slots 4 up to PropCount - 2 free-form
        /// values, and slot PropCount - 1 the name of an optional wrapper element.
        /// </summary>
        public static ImportConfig.XmlProperty[] Props = new ImportConfig.XmlProperty[20];

        public static int PropCount = 0;
        public static bool IsRunning = false;

        public static string WordlistPrefix = "c";
        public static string ImportTag = "G10";

        public static string WorkingDirectory = "";
        public static string OutputDirectory = "";
        public static bool IsLogEnabled = true;

        public static string BackupMarker = "~";
        public static string FilesSuffix = "-Dateien";

        public static bool IsSilent = false;

        public static string ConfigText = "";
        public static string LastError = "";

        public static bool IsCancelled = false;
        public static bool IsImportStopped = false;
        public static bool IsAutoSave = true;

        public static System.Collections.SortedList Attributes = new System.Collections.SortedList();

        public static StringBuilder ImportMsg = new StringBuilder();

        /// <summary>
        /// Only the keys are written, in the list's sorted key order, one FileName element each;
        /// the values are ignored.
        /// </summary>
        public static System.Collections.SortedList FileNames = new System.Collections.SortedList();

        public static string XmlHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><root>";
        public static string XmlFooter = "</root>";

        public static string InsertDataStart = "<InsertData>";
        /// <summary>
        /// BuildInsertXml overwrites this on every call, so it holds the end text for the most
        /// recent request.
        /// </summary>
        public static string InsertDataEnd = "</InsertData>";
        public static string InsertDataName = "insertdata";

        public static string InsertStructStart = "<InsertStruct>";
        public static string InsertStructEnd = "</InsertStruct>";
        public static string InsertStructName = "insertstruct";

        public static string ChangeAction = "change";

        public static string InsertStructRelationStart = "<InsertStructRelation>";
        public static string InsertStructRelationEnd = "</InsertStructRelation>";
        public static string InsertStructRelationName = "insertstructrelation";

        public static int DocumentType = 0;
        public static string ImportTargetName = "";

        public static System.IO.StreamWriter LogWriter;

        public static void SetImportTarget(int documentType, string targetName)
        {
            DocumentType = documentType;
            ImportTargetName = targetName;
        }

        public static string BuildInsertXml(string fileName, int docType, string tagName, string content)
        {
            int dotIndex;
            int propIndex;
            int fileIndex;
            string xml = "";

            xml = xml + "<InsertDefaultProps>";
            xml = xml + "<doctype>" + docType.ToString() + "</doctype>";

            // Slot 2 emits the file name, passed through HtmlConverter.EscapeHtml.
            if (Props[2].IsChecked == true)
            {
                xml = xml + "<" + Props[2].TagName + ">" + HtmlConverter.EscapeHtml(fileName) + "</" + Props[2].TagName + ">";
            }

            if (Props[3].IsChecked == true)
            {
                // The extension keeps its dot and is taken from the last one, so report.v2.pdf
                // gives .pdf, and a name with no dot gives an empty element.
                dotIndex = fileName.LastIndexOf(".");
                xml = xml + "<" + Props[3].TagName + ">" + (dotIndex >= 0 ? fileName.Substring(dotIndex) : "") + "</" + Props[3].TagName + ">";
            }

            // An empty tagName leaves out the content element entirely.
            if (tagName.Length > 0)
            {
                xml = xml + "<" + tagName + ">" + HtmlConverter.EscapeHtml(content) + "</" + tagName + ">";
            }

            // The loop stops before PropCount - 1 because the last slot is reserved for the
            // wrapper element below; these values are written without escaping.
            for (propIndex = 4; propIndex < PropCount - 1; propIndex++)
            {
                if (Props[propIndex].IsChecked && Props[propIndex].TagName.Length > 0)
                {
                    xml = xml + "<" + Props[propIndex].TagName + ">" + Props[propIndex].Value + "</" + Props[propIndex].TagName + ">";
                }

            }

            for (fileIndex = 0; fileIndex < FileNames.Count; fileIndex++)
            {
                xml = xml + "<FileName>" + FileNames.GetKey(fileIndex).ToString() + "</FileName>";
            }

            xml += "</InsertDefaultProps>";

            // Requires PropCount of at least 1; with the initial 0 the index is -1 and the array
            // access throws. When checked, the wrapper is left open here and the new InsertDataEnd
            // closes it before the InsertData end tag, so the wrapper encloses whatever the caller
            // appends next.
            if (Props[PropCount - 1].IsChecked == true)
            {
                xml = xml + "<" + Props[PropCount - 1].Value + ">";
                InsertDataEnd = "</" + Props[PropCount - 1].Value + "></InsertData>";
            }
            else
            {
                InsertDataEnd = "</InsertData>";
            }

            return xml;
        }
    }
}
