// Stands in for the shapes of a slide in the PowerPoint program (Shapes, GroupShapes, Shape, TextFrame, TextRange,
// TextEffectFormat, OLEFormat), read from a slide part of a .pptx file: the shapes are the p:sp, p:grpSp, p:pic,
// p:graphicFrame and p:cxnSp elements of p:spTree (or of a group), named by their p:cNvPr/@name ("Rectangle 2",
// "Group 5", ...). Top is a:off/@y of the shape's own a:xfrm in points (inside a group: in the group's child
// coordinates). The text is the shape's own p:txBody: the a:t of runs and fields, one "\r\n" between paragraphs
// and for each a:br (the importer splits the text at '\n' and drops the character before it). TextEffect.Text
// (WordArt) gives the same text, OLEFormat.ProgID the progId of the p:oleObj inside the shape.
// Members the interfaces demand but the project does not call throw NotImplementedException.
namespace PowerPoint
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Xml;

    internal class PptxShapes : Shapes, GroupShapes
    {
        private ArrayList list = new ArrayList();

        public PptxShapes(XmlElement tree)
        {
            foreach (XmlNode node in tree.ChildNodes)
            {
                if (node.NamespaceURI == PptxPresentation.P && (node.LocalName == "sp" || node.LocalName == "grpSp" || node.LocalName == "pic" || node.LocalName == "graphicFrame" || node.LocalName == "cxnSp"))
                {
                    list.Add(new PptxShape((XmlElement)node));
                }
            }
        }

        public int Count { get { return list.Count; } }

        public Shape Item(object index)
        {
            return (Shape)list[Convert.ToInt32(index) - 1];
        }

        // members the interface demands but the project does not call
        object GroupShapes.Application { get { throw new NotImplementedException(); } }
        int GroupShapes.Creator { get { throw new NotImplementedException(); } }
        object GroupShapes.Parent { get { throw new NotImplementedException(); } }
        IEnumerator GroupShapes.GetEnumerator() { throw new NotImplementedException(); }
        IEnumerator IEnumerable.GetEnumerator() { throw new NotImplementedException(); }
    }

    internal class PptxShape : Shape
    {
        private string name;
        private float top;
        private PptxText text;
        private string progId = "";
        internal PptxShapes Children;

        public PptxShape(XmlElement element)
        {
            name = ((XmlElement)element.GetElementsByTagName("cNvPr", PptxPresentation.P)[0]).GetAttribute("name");
            XmlNodeList off = element.GetElementsByTagName("off", PptxPresentation.A);
            if (off.Count > 0)
            {
                top = long.Parse(((XmlElement)off[0]).GetAttribute("y")) / 12700f;
            }
            StringBuilder builder = new StringBuilder();
            XmlElement txBody = element["txBody", PptxPresentation.P];
            if (txBody != null)
            {
                int paragraphs = 0;
                foreach (XmlElement paragraph in txBody.GetElementsByTagName("p", PptxPresentation.A))
                {
                    if (paragraphs++ > 0)
                    {
                        builder.Append("\r\n");
                    }
                    foreach (XmlNode node in paragraph.ChildNodes)
                    {
                        if (node.LocalName == "br")
                        {
                            builder.Append("\r\n");
                        }
                        else if (node["t", PptxPresentation.A] != null)
                        {
                            builder.Append(node["t", PptxPresentation.A].InnerText);
                        }
                    }
                }
            }
            text = new PptxText(builder.ToString());
            XmlNodeList ole = element.GetElementsByTagName("oleObj", PptxPresentation.P);
            if (ole.Count > 0)
            {
                progId = ((XmlElement)ole[0]).GetAttribute("progId");
            }
            if (element.LocalName == "grpSp")
            {
                Children = new PptxShapes(element);
            }
        }

        public string Name { get { return name; } set { throw new NotImplementedException(); } }
        public float Top { get { return top; } set { throw new NotImplementedException(); } }
        public TextFrame TextFrame { get { return text; } }
        public TextEffectFormat TextEffect { get { return text; } }
        public GroupShapes GroupItems { get { return Children; } }
        public OLEFormat OLEFormat { get { return new PptxOLEFormat(progId); } }

        // members the interface demands but the project does not call
        public object Application { get { throw new NotImplementedException(); } }
        public int Creator { get { throw new NotImplementedException(); } }
        public object Parent { get { throw new NotImplementedException(); } }
        public void Apply() { throw new NotImplementedException(); }
        public void Delete() { throw new NotImplementedException(); }
        public void Flip(Office.MsoFlipCmd FlipCmd) { throw new NotImplementedException(); }
        public void IncrementLeft(float Increment) { throw new NotImplementedException(); }
        public void IncrementRotation(float Increment) { throw new NotImplementedException(); }
        public void IncrementTop(float Increment) { throw new NotImplementedException(); }
        public void PickUp() { throw new NotImplementedException(); }
        public void RerouteConnections() { throw new NotImplementedException(); }
        public void ScaleHeight(float Factor, Office.MsoTriState RelativeToOriginalSize, Office.MsoScaleFrom fScale) { throw new NotImplementedException(); }
        public void ScaleWidth(float Factor, Office.MsoTriState RelativeToOriginalSize, Office.MsoScaleFrom fScale) { throw new NotImplementedException(); }
        public void SetShapesDefaultProperties() { throw new NotImplementedException(); }
        public ShapeRange Ungroup() { throw new NotImplementedException(); }
        public void ZOrder(Office.MsoZOrderCmd ZOrderCmd) { throw new NotImplementedException(); }
        public Adjustments Adjustments { get { throw new NotImplementedException(); } }
        public Office.MsoAutoShapeType AutoShapeType { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoBlackWhiteMode BlackWhiteMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public CalloutFormat Callout { get { throw new NotImplementedException(); } }
        public int ConnectionSiteCount { get { throw new NotImplementedException(); } }
        public Office.MsoTriState Connector { get { throw new NotImplementedException(); } }
        public ConnectorFormat ConnectorFormat { get { throw new NotImplementedException(); } }
        public FillFormat Fill { get { throw new NotImplementedException(); } }
        public float Height { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState HorizontalFlip { get { throw new NotImplementedException(); } }
        public float Left { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public LineFormat Line { get { throw new NotImplementedException(); } }
        public Office.MsoTriState LockAspectRatio { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public ShapeNodes Nodes { get { throw new NotImplementedException(); } }
        public float Rotation { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public PictureFormat PictureFormat { get { throw new NotImplementedException(); } }
        public ShadowFormat Shadow { get { throw new NotImplementedException(); } }
        public ThreeDFormat ThreeD { get { throw new NotImplementedException(); } }
        public Office.MsoShapeType Type { get { throw new NotImplementedException(); } }
        public Office.MsoTriState VerticalFlip { get { throw new NotImplementedException(); } }
        public object Vertices { get { throw new NotImplementedException(); } }
        public Office.MsoTriState Visible { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public float Width { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public int ZOrderPosition { get { throw new NotImplementedException(); } }
        public LinkFormat LinkFormat { get { throw new NotImplementedException(); } }
        public PlaceholderFormat PlaceholderFormat { get { throw new NotImplementedException(); } }
        public AnimationSettings AnimationSettings { get { throw new NotImplementedException(); } }
        public ActionSettings ActionSettings { get { throw new NotImplementedException(); } }
        public Tags Tags { get { throw new NotImplementedException(); } }
        public void Cut() { throw new NotImplementedException(); }
        public void Copy() { throw new NotImplementedException(); }
        public void Select(Office.MsoTriState Replace) { throw new NotImplementedException(); }
        public ShapeRange Duplicate() { throw new NotImplementedException(); }
        public PpMediaType MediaType { get { throw new NotImplementedException(); } }
        public Office.MsoTriState HasTextFrame { get { throw new NotImplementedException(); } }
        public SoundFormat SoundFormat { get { throw new NotImplementedException(); } }
        public Office.Script Script { get { throw new NotImplementedException(); } }
        public string AlternativeText { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState HasTable { get { throw new NotImplementedException(); } }
        public Table Table { get { throw new NotImplementedException(); } }
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth, int ScaleHeight, PpExportMode ExportMode) { throw new NotImplementedException(); }
    }

    // A shape's text, as its TextFrame, the TextFrame's TextRange and (for WordArt) its TextEffect.
    internal class PptxText : TextFrame, TextRange, TextEffectFormat
    {
        private string text;

        public PptxText(string text)
        {
            this.text = text;
        }

        public TextRange TextRange { get { return this; } }
        public string Text { get { return text; } set { throw new NotImplementedException(); } }

        // members TextEffectFormat demands but the project does not call
        public object Application { get { throw new NotImplementedException(); } }
        public int Creator { get { throw new NotImplementedException(); } }
        public object Parent { get { throw new NotImplementedException(); } }
        public void ToggleVerticalText() { throw new NotImplementedException(); }
        public Office.MsoTextEffectAlignment Alignment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState FontBold { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState FontItalic { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string FontName { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public float FontSize { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState KernedPairs { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState NormalizedHeight { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoPresetTextEffectShape PresetShape { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoPresetTextEffect PresetTextEffect { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public Office.MsoTriState RotatedChars { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public float Tracking { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    }

    internal class PptxOLEFormat : OLEFormat
    {
        private string progId;

        public PptxOLEFormat(string progId)
        {
            this.progId = progId;
        }

        public string ProgID { get { return progId; } }
    }
}
